// A small working replacement of the iTween tween library: ScaleTo, ValueTo and Hash, as the game calls them.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	string kind;
	Hashtable args;
	float elapsed, duration;
	Vector3 fromScale, toScale;
	float fromValue, toValue;

	/// <summary>Builds the table from name, value pairs.</summary>
	public static Hashtable Hash(params object[] pairs)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < pairs.Length; i += 2) table[pairs[i]] = pairs[i + 1];
		return table;
	}

	/// <summary>Tweens localScale to "scale" over "time" seconds, then sends "oncomplete" to "oncompletetarget", else to the target.</summary>
	public static void ScaleTo(GameObject target, Hashtable args)
	{
		iTween tween = Begin(target, "scale", args);
		tween.fromScale = target.transform.localScale;
		tween.toScale = (Vector3)args["scale"];
	}

	/// <summary>Sends "onupdate" each frame with a value going from "from" to "to" over "time" seconds.</summary>
	public static void ValueTo(GameObject target, Hashtable args)
	{
		iTween tween = Begin(target, "value", args);
		tween.fromValue = Number(args["from"]);
		tween.toValue = Number(args["to"]);
	}

	// A new tween of the same kind on the same object replaces the running one.
	static iTween Begin(GameObject target, string kind, Hashtable args)
	{
		iTween tween = null;
		foreach (iTween t in target.GetComponentsInChildren<iTween>(true))
			if (t.gameObject == target && t.kind == kind) tween = t;
		if (tween == null) tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = (Hashtable)args.Clone();
		tween.elapsed = 0;
		tween.duration = args.ContainsKey("time") ? Number(args["time"]) : 1;
		return tween;
	}

	static float Number(object value)
	{
		return System.Convert.ToSingle(value);
	}

	void Update()
	{
		if (args == null) return;
		elapsed += Time.deltaTime;
		float t = duration <= 0 ? 1 : Mathf.MoveTowards(0, 1, elapsed / duration);
		if (kind == "scale")
			transform.localScale = fromScale + (toScale - fromScale) * t;
		else if (args.ContainsKey("onupdate"))
			gameObject.SendMessage((string)args["onupdate"], fromValue + (toValue - fromValue) * t);
		if (t < 1) return;
		Hashtable done = args;
		args = null;
		if (done.ContainsKey("oncomplete"))
		{
			GameObject receiver = done.ContainsKey("oncompletetarget") ? (GameObject)done["oncompletetarget"] : gameObject;
			receiver.SendMessage((string)done["oncomplete"]);
		}
	}
}
