/*
 * Runs a projector switch that first needs an item fitted. Clicking with _item selected stores
 * "iss" plus the item's name as 1, uses up the item and shows switch sprite 1. The next click sets
 * Switch_Num to 1, shows sprite 2 and, 0.8 s later, hides the parent frame and shows animFrame.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ProjectorSwitch : MonoBehaviour
{
	[SerializeField]
	GameObject _item;
	[SerializeField]
	AudioSource soundSet;
	[SerializeField]
	GameObject spSetSwitch1;
	[SerializeField]
	GameObject spSetSwitch2;
	[SerializeField]
	AudioSource soundChange;

	string _name;
	string _key;
	[SerializeField]
	GameObject animFrame;
	[HideInInspector]
	public GameObject parent;

	public void Awake()
	{
		_name = _item.name;
		_key = "iss" + _name;

		// A parent that is already assigned is kept; otherwise the transform's parent is used.
		if (!parent) {
			parent = transform.parent.gameObject;
		}
	}

	void OnEnable()
	{
		SetEnable ();
	}

	public void SetEnable()
	{
		if (Settings.data [_key] == 1) {
			if (Settings.data ["Switch_Num"] == 0) {
				spSetSwitch1.SetActive (true);
				spSetSwitch2.SetActive (false);
			} else {
				spSetSwitch1.SetActive (false);
				spSetSwitch2.SetActive (true);
			}
		} else {
			spSetSwitch1.SetActive (false);
			spSetSwitch2.SetActive (false);
		}
	}

	/// <summary>
	/// Unity runs an IEnumerator OnMouseUp as a coroutine, which makes the wait below possible.
	/// </summary>
	IEnumerator OnMouseUp ()
	{
		if (Settings.data [_key] == 0) {
			if (ItemManager.IsSelect(_name)) {
				Settings.data [_key] = 1;
				SoundManager.PlaySound(soundSet);
				SetEnable ();
				ItemManager.HideItem (_name);
				Settings.Save();
			}
		} else {
			// Once Switch_Num is 1, further clicks do nothing.
			if (Settings.data ["Switch_Num"] == 0) {
				Settings.data ["Switch_Num"] = 1;
				SoundManager.PlaySound(soundChange);
				SetEnable ();
				Settings.Save();
				yield return new WaitForSeconds (0.8f);
				parent.SetActive (false);
				animFrame.SetActive (true);
			}
		}
	}
}
