/*
 * Lock that a selected key item opens and that then leads to another frame. Its state is kept in
 * Settings.data under _name plus "_isUnlocked" as 0 or 1, and OnEnable uses it to choose the
 * locked or unlocked sprite. After the lock is open, a click hides the parent frame and shows
 * nextFrame.
 */
using UnityEngine;

[System.Serializable]
public class KeyHole : MonoBehaviour {
	[SerializeField]
	private string _name;
	[SerializeField]
	private GameObject key;
	private string hashkey;
	
	[SerializeField]
	private GameObject nextFrame;
	
	[SerializeField]
	private AudioSource soundLocked;
	
	[SerializeField]
	private AudioSource soundMove;

	[SerializeField]
	private GameObject spLocked;
	[SerializeField]
	private GameObject spUnlocked;

	public virtual void Awake () {
		hashkey = _name + "_isUnlocked";
	}
	
	public virtual void OnEnable () {
		if (Settings.data[hashkey] == 0) {
			if (spLocked) spLocked.SetActive(true);
			if (spUnlocked) spUnlocked.SetActive(false);
		}
		else {
			if (spLocked) spLocked.SetActive(false);
			if (spUnlocked) spUnlocked.SetActive(true);
		}
	}
	
	public virtual void OnMouseUp () {
		// The flag is checked before the key, so the click that uses the key only unlocks. Moving
		// to nextFrame takes a second click.
		if (Settings.data[hashkey] == 1) {
			
			SoundManager.PlaySound(soundMove);
			
			gameObject.transform.parent.gameObject.SetActive(false);
			nextFrame.SetActive(true);
		}
		else if (ItemManager.IsSelect(key.name)) {
			
			SoundManager.PlaySound("KeyOpen");
			
			if (spLocked) spLocked.SetActive(false);
			if (spUnlocked) spUnlocked.SetActive(true);
			
			// The flag is set before Settings.Save so that the unlock and the key's removal from
			// the inventory are saved together.
			Settings.data[hashkey] = 1;
			ItemManager.HideItem(key.name);
			Settings.Save();
		}
		else {
			SoundManager.PlaySound(soundLocked);
		}
	}

}
