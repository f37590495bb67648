/*
 * Push button that remembers its first powered press in Settings under CarSwitch_isPushed, and
 * shows ekisyou whenever that flag is nonzero, including on every later enable.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CarPushButton : PushButton
{

	[SerializeField]
	private GameObject ekisyou;
	public override void OnEnable()
	{
		base.OnEnable();
		if (Settings.data["CarSwitch_isPushed"] == 0)
		{
			ekisyou.SetActive(false);
		}
		else
		{
			ekisyou.SetActive(true);
		}
	}

	public override void OnMouseUp()
	{
		// With issBattery at 0 a press only clicks. Otherwise only the first press stores the flag
		// and turns ekisyou on 0.1 s later.
		if (Settings.data["issBattery"] == 0)
		{
			SoundManager.PlaySound("Switch");
			ButtonPress();
		}
		else
		{
			if (Settings.data["CarSwitch_isPushed"] == 0)
			{
				Settings.data["CarSwitch_isPushed"] = 1;
				Settings.Save();
				SoundManager.PlaySound("Switch");
				ButtonPress();
				StartCoroutine("EkisyouOn");
			}
		}
	}

	public virtual IEnumerator EkisyouOn()
	{
		yield return new WaitForSeconds(0.1f);
		SoundManager.PlaySound("Pi");
		ekisyou.SetActive(true);
	}
}
