/*
 * Wheel that turns in 45-degree steps through eight positions. It saves its position in Settings
 * under _name plus _Num and restores it when enabled.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityEngine.SceneManagement;

[Serializable]
public class WheelRotete : MonoBehaviour
{
	private int idx;
	
	private bool isRotating;
	
	public string _name;

	public WheelRotete ()
	{
	}

	public virtual void OnEnable ()
	{
		idx = Settings.data[_name + "_Num"];
		Debug.Log(_name + "_Num : " + idx);
		// Steps turn clockwise; for example, position 2 sits at -90 degrees.
		transform.rotation = Quaternion.Euler(0, 0, idx * -45);
		isRotating = false;
	}

	public virtual void OnMouseUp ()
	{
		// Clicks are ignored until the iTween rotation calls OnCompleteHandler; index 7 wraps back
		// to 0.
		if (!isRotating) {
			isRotating = true;
			idx++;
			if (idx == 8) {
				idx = 0;
			}
			Settings.data[_name + "_Num"] = idx;
			Settings.Save();
			SoundManager.PlaySound("Zenmai");
			SetRotate();
		}
	}

	public virtual void SetRotate ()
	{
		iTween.RotateTo(gameObject, iTween.Hash("z", idx * -45, "time", 0.30f, "easeType", iTween.EaseType.linear, "oncomplete", "OnCompleteHandler", "oncompletetarget", gameObject));
	}

	public virtual void OnCompleteHandler ()
	{
		isRotating = false;
	}

	public virtual void Main ()
	{
	}
}
