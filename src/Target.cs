/*
 * Drives one clickable target on the boss. Setup gives it 2000 HP, or 4000 for id 4, and plays a
 * scale pulse. Holding the left button while hovering sets attack in Update, and FixedUpdate then
 * applies GM.GetValAttack() to HP, with a sound and slash chosen by weapon level. When HP reaches
 * zero the target bleeds: its image and gauge hide, the boss damage level rises, and hits stop.
 * Nothing runs before Setup or while GM.windowlevel is above zero.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;


using UnityEngine.Sprites;
using UnityEngine.EventSystems;

public class Target : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
	Vector3	pos = new Vector3(0.0f,0.0f,0.0f);
	Vector3	dir = new Vector3(0.0f,0.0f,0.0f);
	private	bool	setup	=	false;
	private bool	focus	=	false;
	private	bool	attack	=	false;
	private	GameManager	GM;
	/// <summary>
	/// One Hashtable is reused by every tween call here and is cleared before each use.
	/// </summary>
	Hashtable	table	=	new Hashtable();

	private	int		id;
	private bool	blood		=	false;
	private int		shakecount	=	0;
	private	int		time		=	0;
	private	float	MaxHP;
	private	float	HP;
	private	Image			TargetImage;
	private	GameObject		Gauge_HP;
	private	Slider			Gauge_HP_Slider;
	
    void Start()
    {
    }

    public void Setup(GameManager gm, int i)
    {

		GM	= gm;
		id	= i;

        pos = transform.position;

		if(id == 4)
		{
			MaxHP = 4000.0f;
		}
		else
		{
			MaxHP = 2000.0f;
		}
		HP = MaxHP;
		Gauge_HP		= 	gameObject.FindDeep("Gauge_HP");
		Gauge_HP_Slider	=	Gauge_HP.GetComponent<Slider>();

		Gauge_HP.SetActive(false);

		TargetImage		= gameObject.GetComponent<Image>();
		TargetImage.gameObject.SetActive(true);
		TargetImage.color		= new Color(1.0f, 1.0f, 1.0f,0.4f);
		transform.localScale		= new Vector3(1.0f, 1.0f, 1.0f);

		Attention();

		setup = true;
    }

	/// <summary>
	/// Clamps HP at zero and reports whether any remains; for example, HP 100 with val -150 becomes
	/// 0 and returns false.
	/// </summary>
	private bool	AddHP(float val)
	{
		HP += val;
		if(HP < 0.0f)
			HP	= 0.0f;
		if(0.0f < HP)
		{
			return true;
		}
		return false;

	}


	void	Update()
	{
		if(!setup)	return;
		if(0 < GM.windowlevel)	return;


		if(focus && Input.GetMouseButton(0))
		{

			attack	= true;
		}
		else
		{
			attack	= false;
		}
	}


	void FixedUpdate ()
	{
		if(!setup)	return;
		if(0 < GM.windowlevel)	return;


		// After a surviving hit shakecount is 5, and it is decremented in that same step, so it
		// reaches 0 after five fixed steps; a held button therefore lands a hit every 5 fixed
		// steps.
		if(!blood && attack && shakecount <= 0)
		{

			if(!AddHP(GM.GetValAttack()))
			{
				SoundPlayer.instance.playSE("slash003");

				blood	= true;
				GM.Boss.DamageLevel ++;

				Gauge_HP.SetActive(false);
				TargetImage.enabled		= false;
				
				Instantiate(GM.R_Object_Blood, new Vector3(transform.position.x,transform.position.y,0.0f) ,Quaternion.identity);
			}
			else
			{

				switch(GM.playler.level_weapon)
				{
				case	1:	SoundPlayer.instance.playSE("slash001_1");	break;
				case	2:	SoundPlayer.instance.playSE("slash001_2");	break;
				case	3:	SoundPlayer.instance.playSE("slash001_3");	break;
				case	4:	SoundPlayer.instance.playSE("slash001_4");	break;
				default:	SoundPlayer.instance.playSE("slash001_5");	break;
				}
				Slash();

				GM.Boss.DoShakeAnim();
				shakecount	= 5;
			}
		}


		// time counts only the fixed steps that pass both early returns, so blood drips on every
		// 30th counted step; id 4 never drips.
		if(blood && time % 30 == 0 && id < 4)
		{
			GameObject	go	=	(GameObject)Instantiate(GM.R_Object_Blood2, new Vector3(transform.position.x,transform.position.y,0.0f) ,Quaternion.identity);
			go.transform.SetParent(GM.BossBox.transform, true);
			switch(id)
			{
			case	0:
				go.GetComponent<CounterDelete>().SetRot(50);break;
			case	1:
				go.GetComponent<CounterDelete>().SetRot(-30);break;
			case	2:
				go.GetComponent<CounterDelete>().SetRot(-10);break;
			case	3:
				go.GetComponent<CounterDelete>().SetRot(90);break;
			}
		}



		if(shakecount <= 0)
		{
			transform.position = new Vector3(pos.x, pos.y, transform.position.z);
			shakecount	= 0;
		}
		else
		{
			transform.position = new Vector3(pos.x, pos.y, transform.position.z);
			shakecount	--;
		}

		// Shows the remaining HP as a percentage; for example, 1500 of 2000 gives 75.
		Gauge_HP_Slider.value	= HP * 100.0f / MaxHP;

		time++;
	}

	
		private void Slash()
		{
			UnityEngine.Object	slashObj;
			
			switch(GM.playler.level_weapon)
			{
			case	1:	slashObj	= GM.R_Object_Slash;	break;
			case	2:	slashObj	= GM.R_Object_Slash2;	break;
			case	3:	slashObj	= GM.R_Object_Slash3;	break;
			case	4:	slashObj	= GM.R_Object_Slash4;	break;
			default:	slashObj	= GM.R_Object_Slash5;	break;
			}
			// The prefab follows the weapon level, with 5 and any other value sharing the last
			// one, and it is parented to this target.
			GameObject	go	= (GameObject)Instantiate(slashObj, new Vector3(transform.position.x,transform.position.y,0.0f) ,Quaternion.identity);
			go.transform.SetParent(gameObject.transform, true);
			go.GetComponent<Slash>().SetMagn(1.5f);
		}


	/// <summary>
	/// Chains through iTween oncomplete callbacks: scale to 1.5 over 0.2 s, shrink back to 1 in
	/// ReturnAttention, then dim the image to 0.4 alpha in EndAttention.
	/// </summary>
	public void Attention()
	{
		table.Clear();
		table.Add("scale", new Vector3(1.5f,1.5f,1.5f));
		table.Add("time", 0.2f);
		table.Add("oncomplete", "ReturnAttention");
		iTween.ScaleTo(gameObject,table);


		TargetImage.color		= new Color(1.0f, 1.0f, 1.0f,1.0f);
	}

	void	ReturnAttention()
	{
			table.Clear();
			table.Add("scale", new Vector3(1.0f,1.0f,1.0f));
			table.Add("oncomplete", "EndAttention");
			table.Add("time", 0.2f);
			iTween.ScaleTo(gameObject,table);

	}
	void	EndAttention()
	{
		TargetImage.color		= new Color(1.0f, 1.0f, 1.0f,0.4f);
	}
	
	/// <summary>
	/// Bled-out targets ignore hover. Otherwise hovering enlarges and brightens the target, shows
	/// the gauge and sets focus, which Update needs before it starts an attack.
	/// </summary>
	public void OnPointerEnter(PointerEventData e)
	{
		if(blood)
			return;
		table.Clear();
		table.Add("scale", new Vector3(1.2f,1.2f,1.2f));
		table.Add("time", 0.15f);
		table.Add("oncomplete", "ReturnCircle");
		iTween.ScaleTo(gameObject,table);


		TargetImage.color		= new Color(1.0f, 1.0f, 1.0f,1.0f);
		focus = true;
		Gauge_HP.SetActive(true);
	}

	void	ReturnCircle()
	{
	}
	/// <summary>
	/// Exit also runs after bleeding, clearing focus and hiding the gauge.
	/// </summary>
	public void OnPointerExit(PointerEventData e)
	{
		table.Clear();
		table.Add("scale", new Vector3(1.0f,1.0f,1.0f));
		table.Add("time", 0.15f);
		iTween.ScaleTo(gameObject,table);
		focus = false;
		TargetImage.color		= new Color(1.0f, 1.0f, 1.0f,0.4f);
		Gauge_HP.SetActive(false);
	}
}
