/*
 * Shakes its object whenever any code sets the static shake flag. The next fixed step starts a
 * coroutine that offsets the local position randomly for 16 frames, plays a clash sound and clears
 * the flag. Two line images found by name are hidden at start and are toggled by the static
 * ActiveLine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WomanBox : MonoBehaviour
{
	public	static	bool shake =false;
	private static	GameObject	Image_Line0;
	private static	GameObject	Image_Line1;

    void Start()
	{
		Image_Line0	= gameObject.FindDeep("Image_Line0");
		Image_Line1	= gameObject.FindDeep("Image_Line1");
		
		Image_Line0.SetActive(false);
		Image_Line1.SetActive(false);
    }

	void FixedUpdate()
	{
		if(shake)
		{
			StartCoroutine(ShakeAnim());
			SoundPlayer.instance.playSE("clash001");
			shake	= false;
		}
	}
	public	static	void	ActiveLine(int type,bool active)
	{
		switch(type)
		{
		case	0:Image_Line0.SetActive(active);break;
		case	1:Image_Line1.SetActive(active);break;
		}
	}

	
	IEnumerator ShakeAnim()
	{
		int	count = 0;
		float	pos_x	= transform.localPosition.x;
		float	pos_y	= transform.localPosition.y;
	    while(count < 16)
		{
			// With int arguments, Random.Range excludes the upper bound, so each offset runs from
			// -15 to 14.
			float	x = Random.Range(-15, 15);
			float	y = Random.Range(-15, 15);
			transform.SetLocalPositionX(pos_x + x);
			transform.SetLocalPositionY(pos_y + y);
			count ++;
			yield return null;
		}
		transform.SetLocalPositionX(pos_x);
		transform.SetLocalPositionY(pos_y);
		yield break;
	}

}
