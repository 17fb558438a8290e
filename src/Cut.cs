/*
 * A cut action that works after Setup provides the GameManager. Click charges COST_CUT and marks
 * half of the woman grid as OUT, keeping the half that holds witchID. Hovering turns the matching
 * guide line in WomanBox on or off. cut_type 0 splits by index/8 at 5, and cut_type 1 splits by
 * index%8 at 4.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Cut : MonoBehaviour,IPointerEnterHandler,IPointerExitHandler
{
	private bool setup= false;
	private GameManager GM;
	public int cut_type = 0;


	// Use this for initialization
	void Start () {
	
	}
	//初期化
	public void Setup(GameManager gm){
		GM = gm;
		setup = true;
	}
	// Update is called once per frame
	void Update () {
		if(!setup)return;

	}

	//クリック
	public void Click(){
		int witch_line = 0;
		//お金チェック
		if(GM.playler.money < (int)MAX.COST_CUT){ //ペナルティの判定が可能か
			GM.HM.CreateCaution( (int)CAUTION.NOMONEY ); //実行不可
			return;
		}else{
			Singleton<SoundPlayer>.instance.playSE("push001");
			GM.playler.money -= (int)MAX.COST_CUT;
		}
		//切り捨て
		switch(cut_type){
		case 0:
			witch_line = GM.playler.witchID/8;
			for(int i=0; i<(int)MAX.WOMAN; i++){
				int x = i/8;
				if(x < 5){
					if(witch_line < 5){
					}else{
						GM.playler.woman[i].type = (int)TYPE.OUT;
					}
				}else{
					if(5 <= witch_line){
					}else{
						GM.playler.woman[i].type = (int)TYPE.OUT;
					}
				}
			}
			WomanBox.shake = true;
			break;
		case 1:
			// For example, witchID 42 gives 42%8 = 2, so every woman in columns 4–7 becomes OUT.
			witch_line = GM.playler.witchID%8;
			for(int i=0; i<(int)MAX.WOMAN; i++){
				int x = i%8;
				if(x < 4){
					if(witch_line < 4){
					}else{
						GM.playler.woman[i].type = (int)TYPE.OUT;
					}
				}else{
					if(3 < witch_line){
					}else{
						GM.playler.woman[i].type = (int)TYPE.OUT;
					}
				}
			}
			WomanBox.shake = true;
			break;
		default:
			break;
		}
	}

	//ポインタ被り
	public void OnPointerEnter(PointerEventData e){
		WomanBox.ActiveLine(cut_type, true);
	}
	//ポインタ返す
	public void OnPointerExit(PointerEventData e){
		WomanBox.ActiveLine(cut_type, false);
	}
}
