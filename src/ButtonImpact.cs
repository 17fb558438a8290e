/*
 * A hover-and-click button whose type sets its action. Types 1–3 call exclusion methods on GM.HM,
 * types 4 and 5 pass the click to a Cut on the same object, and type 0 or less only plays the
 * hover pop. Hovering plays a sound, scales the button up and back through iTween's oncomplete
 * callback, and shows a matching notice through GM.NM; leaving the button dismisses the notice. GM
 * is static and must be set before use.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections;

public class ButtonImpact : MonoBehaviour,IPointerEnterHandler,IPointerExitHandler
{
	public static GameManager GM;
	public int type = 0;
	bool focus = false;
	private Cut CUT;
	private Hashtable table = new Hashtable();

	// Use this for initialization
	void Start () {
		focus = false;
		switch(type){
		case 4:
		case 5:
			// Only types 4 and 5 fetch a Cut, and only those types use CUT.
			CUT = GetComponent<Cut>();
			break;
		default:
			break;
		}
	}

	// Update is called once per frame
	void Update () {
		if(type <= 0)return;
		// A click counts only when the pointer is over the button in the frame the left button
		// goes down.
		if(focus && Input.GetMouseButtonDown(0) ){
			OnClick();
		}
	}

	private void OnClick(){
		switch(type){
		case 1:
			GM.HM.ExclusionHumnan();
			break;
		case 2:
			GM.HM.ExclusionWeapon();
			break;
		case 3:
			GM.HM.ExclusionShield();
			break;
		case 4:
			CUT.Click();
			break;
		case 5:
			CUT.Click();
			break;
		default:
			break;
		}
	}
	public void OnPointerEnter(PointerEventData e){
		Singleton<SoundPlayer>.instance.playSE("point001");
		table.Clear();
		table.Add("scale", new Vector3(1.1f,1.1f,1.1f));
		table.Add("time", 0.04f);
		// iTween calls ReturnCircle on this object by name when the grow finishes, bringing the
		// scale back to 1.
		table.Add("oncomplete", "ReturnCircle");
		iTween.ScaleTo(gameObject, table);
		focus = true;
		if(type <= 0)return;
		switch(type){
		case 1:
			GM.NM.Display((int)KIND.RUMOR,0);
			break;
		case 2:
			GM.NM.Display((int)KIND.WEAPON,0);
			break;
		case 3:
			GM.NM.Display((int)KIND.SHIELD,0);
			break;
		case 4:
			GM.NM.Display((int)KIND.CUT1,0);
			break;
		case 5:
			GM.NM.Display((int)KIND.CUT2,0);
			break;
		default:
			break;
		}
	}
	private void ReturnCircle(){
		table.Clear();
		table.Add("scale", new Vector3(1.0f,1.0f,1.0f));
		table.Add("time", 0.04f);
		iTween.ScaleTo(gameObject, table);
	}
	public void OnPointerExit(PointerEventData e){
		focus = false;
		if(type <= 0)return;
		GM.NM.Escape();
	}
}
