/*
 * Shows or hides the safe hole from the isvHole flag. Clicking with the hammer breaks the hole
 * open, and once it is open, clicking with the iron ball drops the ball in and records
 * issIronBall.
 */
using UnityEngine;

[System.Serializable]
public class E_SafeHole : MonoBehaviour 
{
	[SerializeField]
	GameObject Hole;

	void Awake ()
	{

	}

	void OnEnable()
	{
		if (Settings.data ["isvHole"] == 1) {
			Hole.SetActive (true);
		} else {
			Hole.SetActive (false);
		}
	}

	void OnMouseUp ()
	{
		if (Settings.data ["isvHole"] == 1) {	// iron ball
			if (ItemManager.IsSelect ("IronBall")) {
				SoundManager.PlaySound("Fall");
				ItemManager.HideItem ("IronBall");
				Settings.data ["issIronBall"] = 1;
				Settings.Save();
			}
		} else {	// hammer
			if (ItemManager.IsSelect ("Hammer")) {
				SoundManager.PlaySound("Slash");
				ItemManager.HideItem ("Hammer");
				Settings.data ["isvHole"] = 1;
				Hole.SetActive(true);
				Settings.Save();
			}
		}

	}
}
