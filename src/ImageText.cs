/*
 * Makes the object pop: Impact scales it to 1.3 over 0.05 seconds with iTween, whose oncomplete
 * calls ReturnCircle to scale it back to 1.0.
 */
using System.Collections;
using UnityEngine;

public class ImageText : MonoBehaviour 
{
    Hashtable table = new Hashtable();

    void Start () 
    {
    }
	
    void Update()
    {
	
    }

    public void Impact()
    {
        // The one table is reused, so it is cleared before each tween.
        table.Clear();
        table.Add("scale", new Vector3(1.3f, 1.3f, 1.3f));
        table.Add("time", 0.05f);
        table.Add("oncomplete", "ReturnCircle");
        iTween.ScaleTo(gameObject, table);
    }

    void ReturnCircle()
    {
        table.Clear();
        table.Add("scale", new Vector3(1.0f, 1.0f, 1.0f));
        table.Add("time", 0.05f);
        iTween.ScaleTo(gameObject, table);
    }
}
