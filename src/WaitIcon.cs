/*
 * Rotates its object about z by -200 times GameManager.dtime() degrees every frame.
 */
using UnityEngine;


public class WaitIcon : MonoBehaviour {

    private Vector3 rot = new Vector3(0.0f, 0.0f, 0.0f);

    void Start()
    {
		
    }

    void Update()
    {
        rot.z = -200.0f * GameManager.dtime();

		transform.eulerAngles += rot;

	}
}
