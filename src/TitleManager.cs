/*
 * Title-screen handler: NewGame and Close only play a sound effect, and ToMain loads another
 * scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.Sprites;

public class TitleManager : MonoBehaviour
{

    void Awake()
    {
    }
	public	static	float	fSpeed = 0.5f;

	public	static	bool	starter = false;
	public	static	int		loadparam	= 0;

	public	GameManager		GM;
	public	GameObject		background;
	public	GameObject		Title_Logo;
	public	GameObject		Button_Newgame;



    void Start()
    {

    }

    void Update()
	{
	}

	private	GameObject	Load_Item;
	Hashtable table = new Hashtable();
	
	void	LoadComplete()
	{
	}

	public	void	Close()
	{
		SoundPlayer.instance.playSE("open002");
	}

	public	void	NewGame()
	{
		Close();
	}

	public void CloseComplete()
	{
	}

	public	void	ToMain()
	{
		// Index 1 is the second scene in the build settings list.
		Application.LoadLevel(1);
		Debug.Log("ToMain");
	}
}
