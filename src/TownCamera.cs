/*
 * Slides its object 0.2 along negative local z each fixed step, wrapping back to -22.63 once it
 * passes -50.
 */
using UnityEngine;

public class TownCamera : MonoBehaviour {
	Vector3	pos;
	Vector3	dir;

    void Start()
    {
		pos	= new Vector3(-6.87f,1.0f,-22.63f);
		dir	= new Vector3(0.0f,0.0f,-0.2f);
    }

	void	FixedUpdate()
	{
		pos.z += dir.z;
		if(pos.z < -50.0f)
		{
			pos.z	= -22.63f;
		}

		transform.SetLocalPositionZ(pos.z);

	}
}
