/*
 * Places the selected item here once by setting its iss flag and isvKeyReizoD, hiding it through
 * ItemManager, saving, and jumping to nextFrame.
 */
using UnityEngine;

[System.Serializable]
public class SetGun : MonoBehaviour
{

	[SerializeField]
	private GameObject _item;
	[SerializeField]
	private AudioSource soundSet;

	[SerializeField]
	private GameObject spSet;
	private string _name;
	private string _key;

	[HideInInspector]
	public GameObject parent;

	[SerializeField]
	private GameObject nextFrame;
	public virtual void Awake()
	{
		_name = _item.name;
		_key = "iss" + _name;
		if (!parent)
		{
			parent = transform.parent.gameObject;
		}
	}

	public virtual void OnEnable()
	{
		SetEnable();
	}

	public virtual void SetEnable()
	{
		// Once the item is placed, the placed sprite shows and this collider is disabled, so the
		// spot stops taking clicks; before that the collider stays on.
		if (Settings.data[_key] == 1)
		{
			spSet.SetActive(true);
			BoxCollider2D coll = (BoxCollider2D)GetComponent(typeof(BoxCollider2D));
			coll.enabled = false;
		}
		else
		{
			spSet.SetActive(false);
			BoxCollider2D coll = (BoxCollider2D)GetComponent(typeof(BoxCollider2D));
			coll.enabled = true;
		}
	}

	public virtual void OnMouseUp()
	{
		if (ItemManager.IsSelect(_name) && Settings.data[_key] == 0)
		{
			Settings.data[_key] = 1;
			// This is an isv-prefixed flag, the form GetItem_Memo2 checks before it shows a
			// pickup.
			Settings.data["isvKeyReizoD"] = 1;
			SoundManager.PlaySound(soundSet);
			ItemManager.HideItem(_name);
			Settings.Save();
			parent.SetActive(false);
			nextFrame.SetActive(true);
		}
	}

	public virtual void Main()
	{
	}
}
