/*
 * Slot where either of two items can be placed, with progress stored in Settings under issEye plus
 * the slot number i. Placing either selected item while the slot is empty marks it done, plays a
 * sound, shows spSet, disables the collider, hides the used item and saves.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityEngine.SceneManagement;

[Serializable]
public class SetItem_MoaiEye : MonoBehaviour
{
	[SerializeField]
	private int i;
	
	[SerializeField]
	private GameObject _item1;
	
	[SerializeField]
	private GameObject _item2;
	
	[SerializeField]
	private AudioSource soundSet;
	
	[SerializeField]
	private GameObject spSet;
	
	private string _name1;
	
	private string _name2;
	
	private string _key;

	public SetItem_MoaiEye ()
	{
	}

	public virtual void Awake ()
	{
		_name1 = _item1.name;
		_name2 = _item2.name;
		_key = "issEye" + i;
	}

	public virtual void OnEnable ()
	{
		SetEnable();
	}

	public virtual void SetEnable ()
	{
		BoxCollider2D boxCollider2D = (BoxCollider2D)GetComponent(typeof(BoxCollider2D));
		// A stored 1 means placed: the filled sprite shows and the collider is off, so no further
		// clicks land.
		if (Settings.data[_key] == 1) {
			spSet.SetActive(true);
			boxCollider2D.enabled = false;
		} else {
			spSet.SetActive(false);
			boxCollider2D.enabled = true;
		}
	}

	public virtual void OnMouseUp ()
	{
		if ((ItemManager.IsSelect(_name1) && Settings.data[_key] == 0) || (ItemManager.IsSelect(_name2) && Settings.data[_key] == 0)) {
			Settings.data[_key] = 1;
			SoundManager.PlaySound(soundSet);
			SetEnable();
			if (ItemManager.IsSelect(_name1)) {
				ItemManager.HideItem(_name1);
			}
			if (ItemManager.IsSelect(_name2)) {
				ItemManager.HideItem(_name2);
			}
			Settings.Save();
		}
	}

	public virtual void Main ()
	{
	}
}
