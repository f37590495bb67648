// A stand-in for the iTween plug-in: Hash, RotateTo (turns the short way to "z" over "time" seconds,
// 1 s where none is given, then sends "oncomplete" to "oncompletetarget") and EaseType. Easing is not modelled.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear }

	float from, to, seconds, elapsed;
	string oncomplete;
	GameObject target;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		var tween = target.AddComponent<iTween>();
		tween.to = Convert.ToSingle(args["z"]);
		// the short way round to the same end angle
		tween.from = tween.to - ((tween.to - target.transform.rotation.eulerAngles.z) % 360 + 540) % 360 + 180;
		tween.seconds = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1;
		tween.oncomplete = args["oncomplete"] as string;
		tween.target = args["oncompletetarget"] as GameObject ?? target;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float k = Math.Min(1, elapsed / seconds);
		transform.rotation = Quaternion.Euler(0, 0, from + (to - from) * k);
		if (k < 1) return;
		Destroy(this);
		if (oncomplete != null) target.SendMessage(oncomplete);
	}
}
