/*
 * Runs a train switch button. Without the battery fitted, a click only lights the pressed sprite
 * for 0.1 s. With issBattery set, the first click records TrainSwitch_isPushed, lights the button
 * and, after 0.25 s, tweens three wheels to fixed angles; later clicks do nothing.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang;

[System.Serializable]
public class WheelRotate : MonoBehaviour 
{
	[SerializeField]
	GameObject[] wheels;
	[SerializeField]
	GameObject spriteON;
	
	bool isPress;

	void OnEnable ()
	{
		InitButton ();
		if (Settings.data ["TrainSwitch_isPushed"] == 1) {
			// After the switch has been pushed, the wheels jump straight to the angles
			// RotateWheels tweens to, so the view matches the saved state without replaying the
			// animation.
			wheels [0].transform.rotation = Quaternion.AngleAxis (-180, Vector3.forward);
			wheels [1].transform.rotation = Quaternion.AngleAxis (90, Vector3.forward);
			wheels [2].transform.rotation = Quaternion.AngleAxis (180, Vector3.forward);
		}
	}

	IEnumerator OnMouseUp ()
	{
		if (Settings.data ["issBattery"] == 0) {
			SoundManager.PlaySound ("Switch");
			ButtonPress ();
		} else {
			if (Settings.data ["TrainSwitch_isPushed"] == 0) {
				// The flag is saved before the waits, so a second click during the animation finds
				// it set and is ignored.
				Settings.data ["TrainSwitch_isPushed"] = 1;
				Settings.Save();

				SoundManager.PlaySound ("Switch");
				ButtonPress ();
				yield return new WaitForSeconds (0.25f);

				SoundManager.PlaySound ("Weeen");
				RotateWheels ();
			}
		}
	}

	/// <summary>
	/// wheels must hold at least three objects, since indexes 0 to 2 are used.
	/// </summary>
	public void RotateWheels()
	{
		iTween.RotateTo (wheels [0],
		                 new Hash {
			{ "z", -180 },
			{ "easeType", "easeInOutBack" },
			{ "loopType", "none" }
		});
		iTween.RotateTo (wheels [1],
		                 new Hash {
			{ "z", 90 },
			{ "easeType", "easeInOutBack" },
			{ "loopType", "none" }
		});
		iTween.RotateTo (wheels [2],
		                 new Hash {
			{ "z", 180 },
			{ "easeType", "easeInOutBack" },
			{ "loopType", "none" }
		});
	}

	public void InitButton ()
	{
		spriteON.SetActive (false);
		isPress = false;
	}

	public void ButtonPress ()
	{
		isPress = true;
		spriteON.SetActive (true);
		// The coroutine is started by name and resets the button after 0.1 s.
		StartCoroutine ("ButtonUp");
	}
	
	public IEnumerator ButtonUp ()
	{
		yield return new WaitForSeconds (0.1f);
		InitButton ();
	}
}
