/*
 * Opens and closes a popup with tweens. Set records the kind and, for kinds 1, 2 and 4, has
 * MenuItem scale the child named Window up from zero while fading Panel_Black to fAlpha. Close
 * runs the reverse tweens, first destroying objects tagged Button_Cast for kind 4. When the shrink
 * ends, CloseComplete asks the static GameManager to close this window. Any other kind makes Set
 * and Close do nothing.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;



using System.Linq;

using UnityEngine.EventSystems;

public class MenuWindow : MonoBehaviour {

	public	class	MenuItem
	{
		private	bool	active	= false;
		public	Text	Text_Title;

		public	GameObject	g;
		public	GameObject	Window;

		public	MenuItem()
		{
		}

		public	void	Set(GameManager GM,GameObject GO, int i)
		{
			g	= GO;
			Window	= g.FindDeep("Window");
			Hashtable	table	= new Hashtable();


			// fade
			Window.transform.localScale	= new Vector3(0,0,0);
			table.Add("scale", new Vector3(1,1,1));
			table.Add("time", fSpeed);
			iTween.ScaleTo(Window,table);

			// The value tween calls FadeBackBlack on g, the object that holds this MenuWindow,
			// each update, so Panel_Black's alpha rises from 0 to fAlpha.
			iTween.ValueTo(g, iTween.Hash("from", 0, "to", fAlpha, "time", fSpeed, "onupdate", "FadeBackBlack"));

		}

		public	void	Close(GameManager GM)
		{
			Hashtable	table	= new Hashtable();

			// fade
			table.Add("scale", new Vector3(0,0,0));
			table.Add("time", fSpeed);
			table.Add("oncomplete", "CloseComplete");
			// CloseComplete is sent to g only after the scale-down has finished.
			table.Add("oncompletetarget", g);

			iTween.ScaleTo(Window,table);
			iTween.ValueTo(g, iTween.Hash("from", fAlpha, "to", 0.0f, "time", fSpeed, "onupdate", "FadeBackBlack"));
		}
		public	void	ListDelete()
		{
			GameObject[]	cast = GameObject.FindGameObjectsWithTag("Button_Cast");
			foreach (GameObject button_cast in cast)
			{
				Destroy(button_cast);
			}
		}
	}





	private	int	ClassType;
	
	public	MenuItem	MI;
	public	static	GameManager	GM;
	public	static	HomeManager	HM;
	public	static	float	fSpeed	= 0.2f;
	public	static	float	fSpeedRoom	= 0.2f;
	public	static	float	fAlpha	= 0.7f;

	public	Image	Panel_Black;
	
    void	Awake ()
    {
    }
	void	Start()
	{
		if(HM == null)
		{
			HM	= GameObject.Find("HomeManager").GetComponent<HomeManager>();
		}
	}
    void	Update()
    {
	}

	public	void	Set(GameManager GM, int t, int i)
	{
		ClassType = t;
		// GM is static and is set only by the first call, so later calls with another manager do
		// not replace it for any window.
		if(MenuWindow.GM == null)
		{
			MenuWindow.GM = GM;
		}

		switch(ClassType)
		{
		case	1:
		case	2:
		case	4:
			if(MI == null)
			{
				MI	= new MenuItem();
			}
			Panel_Black	= gameObject.FindDeep("Panel_Black").GetComponent<Image>();
			Panel_Black.color		= new Color(0.0f, 0.0f, 0.0f,0.0f);

			MI.Set(GM, gameObject,i);
			break;
		}


		
	}
	public	void	Close(GameManager GM, int kind = -1)
	{
		switch(ClassType)
		{
		case	1:
		case	2:
			MI.Close(GM);
			break;
		case	4:
			MI.ListDelete();
			MI.Close(GM);
			break;
		
		}

	}

	public	void	CloseComplete()
	{
		GM.CloseMenuWindow(gameObject);
	}

	public	void	FadeBackBlack(float value)
	{
		Panel_Black.color		= new Color(0.0f, 0.0f, 0.0f,value);
	}
	public	void	FadeBaseBlack(float value)
	{
		GM.FadeBlackBase.color		= new Color(0.0f, 0.0f, 0.0f,value);
	}
	public	void	FadeRoomBlack(float value)
	{
		GM.FadeBlackRoom.color		= new Color(0.0f, 0.0f, 0.0f,value);
	}
}
