/*
 * Slot where a selected item is placed once. The placed flag is saved in Settings.data under "iss"
 * + item name. When the item is placed, spSet is shown and the BoxCollider2D is turned off, so
 * OnMouseUp gets no further clicks. OnEnable reapplies this from the saved flag.
 */
using UnityEngine;

[System.Serializable]
public class SetItem : MonoBehaviour {
	[SerializeField]
	private GameObject _item;
	
	[SerializeField]
	private AudioSource soundSet;

	[SerializeField]
	private GameObject spSet;

	private string _name;
	private string _key;
	
	public virtual void Awake () {
		_name = _item.name;
		_key = "iss" + _name;
	}
	
	public virtual void OnEnable () {
		SetEnable();
	}

	public virtual void SetEnable () {
		BoxCollider2D co = (BoxCollider2D)GetComponent(typeof(BoxCollider2D));
		if (Settings.data[_key] == 1) {
			spSet.SetActive(true);
			co.enabled = false;
		}
		else {
			spSet.SetActive(false);
			co.enabled = true;
		}
	}

	public virtual void OnMouseUp () {
		if (ItemManager.IsSelect(_name) && Settings.data[_key] == 0) {
			Settings.data[_key] = 1;
			SoundManager.PlaySound(soundSet);
			
			SetEnable();
			ItemManager.HideItem(_name);
			
			Settings.Save();
		}
	}

}
