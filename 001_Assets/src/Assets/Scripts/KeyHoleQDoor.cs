/*
 * Runs a key-locked door whose state is stored under _name plus "_isUnlocked". While the door is
 * locked, a click with the matching key item unlocks it, swaps the sprites and uses up the key;
 * any other click plays the locked sound. Once unlocked, a click hides the parent frame and opens
 * nextFrame, or opens nextFrame_cleared if the _isCleared flag is set.
 */
using UnityEngine;

[System.Serializable]
public class KeyHoleQDoor : MonoBehaviour 
{
	[SerializeField]
	string _name;
	[SerializeField]
	GameObject key;
	[SerializeField]
	GameObject nextFrame;

	[SerializeField]
	AudioSource soundLocked;
	[SerializeField]
	AudioSource soundMove;

	[SerializeField]
	GameObject spLocked;
	[SerializeField]
	GameObject spUnlocked;
	[SerializeField]
	GameObject nextFrame_cleared;

	string hashkey;

	void Awake()
	{
		// This is built in Awake so that OnEnable and OnMouseUp share it. For example, _name
		// "Door1" gives "Door1_isUnlocked".
		hashkey = _name + "_isUnlocked";
	}

	void OnEnable()
	{
		if (Settings.data [hashkey] == 0) {
			// Either sprite may be left unassigned; the null checks skip it.
			if (spLocked)	spLocked.SetActive (true);
			if (spUnlocked)	spUnlocked.SetActive (false);
		} else {
			if (spLocked)	spLocked.SetActive (false);
			if (spUnlocked)	spUnlocked.SetActive (true);
		}
	}

	void OnMouseUp ()
	{
		if (Settings.data [hashkey] == 1) {	// isUnlocked ?
			if (Settings.data [_name + "_isCleared"] == 0) {	// for first ClearLog
				SoundManager.PlaySound (soundMove);
				gameObject.transform.parent.gameObject.SetActive (false);
				nextFrame.SetActive (true);
			} else {	// for ReClearLog
				// On a repeat visit, the _isDetached flag is saved before the frames switch.
				Settings.data [_name + "_isDetached"] = 1;
				Settings.Save();
				gameObject.transform.parent.gameObject.SetActive (false);
				nextFrame_cleared.SetActive(true);
			}
		} else {
			if (ItemManager.IsSelect (key.name)) {
				SoundManager.PlaySound ("KeyOpen");

				if (spLocked)	spLocked.SetActive (false);
				if (spUnlocked)	spUnlocked.SetActive (true);

				Settings.data [hashkey] = 1;
				ItemManager.HideItem (key.name);
				Settings.Save();
			} else {
				SoundManager.PlaySound (soundLocked);
			}
		}
	}
}
