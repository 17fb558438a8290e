/*
 * An entry in the woman list. The static Init connects the list's scrollbar to Line_Woman once,
 * and each instance stores its id and, on UpdateData, caches its name and age Text fields. Static
 * fields are shared by all entries, so GM keeps the first manager passed to Setup.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ButtonWoman : MonoBehaviour
{
	public static GameObject Line_Woman;
	static Scrollbar bar;
	static GameManager GM = null;
	Text Text_Name;
	Text Text_Age;
	int id = 0;	



void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}


	static public void Init(){

 		// Init needs an active object named Woman_List in the scene.
 		GameObject objRoot = GameObject.Find("Woman_List");
		//影の下のLINE
		if( Line_Woman == null ){
			Line_Woman = 	objRoot.FindDeep("Line_Woman",true);
		}
		//スクロールバー
		if( bar == null ){
			bar = 	objRoot.FindDeep("Scrollbar",true).GetComponent<Scrollbar>();
			bar.onValueChanged.AddListener(
				delegate(float value) {
					// The scrollbar value from 0 to 1 maps to local y from 0 to 2564; for example,
					// 0.5 gives 1282.
					Line_Woman.transform.SetLocalPositionY( value*2564.0f );
			    }
			);
		}
	}

	//マネージャを外部よりセット
	public void Setup(GameManager gm,int i){
		if( GM == null ){
			GM = gm;
		}
		id = i;
	}

	public void UpdateData(){
		if(Text_Name == null)
			Text_Name = this.FindDeep("Text_Name", false).GetComponent<Text>();
		if(Text_Age == null)
			Text_Age = this.FindDeep("Text_Age", false).GetComponent<Text>();
	}
}
