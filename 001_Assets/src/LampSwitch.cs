/*
 * The button animates only while isOnLamp is not 1. With issLamp at 1, the first press sets
 * isOnLamp, sends Show to objLamp and saves.
 */
using UnityEngine;

[System.Serializable]
public class LampSwitch : PushButton
{

	public GameObject objLamp;
	public AudioSource _sound;
	public override void OnMouseUp()
	{
		if (Settings.data["isOnLamp"] != 1)
		{
			SoundManager.PlaySound(_sound);
			ButtonPress();
		}
		if (Settings.data["issLamp"] == 1 && Settings.data["isOnLamp"] == 0)
		{
			Settings.data["isOnLamp"] = 1;
			objLamp.SendMessage("Show");
			Settings.Save();
		}
	}
}
