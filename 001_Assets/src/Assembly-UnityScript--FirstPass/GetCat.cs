/*
 * Shows a pickup sprite while the saved flag "isv" plus the item object's name holds 1. A tap then
 * collects the item, sets the flag to 0 and saves. Once the flag is 0, a tap can instead hide the
 * parent frame and show nextFrame.
 */
using System;
using UnityEngine;
[Serializable]
public class GetCat : MonoBehaviour
{
	[SerializeField]
	private GameObject _item;

	private string _name;

	private string _key;

	public GameObject sp;

	[SerializeField]
	private bool MoveFrameAfterGet;

	[SerializeField]
	private GameObject nextFrame;

	[SerializeField]
	private AudioSource sndMove;

	public GetCat()
	{
	}

	public virtual void Awake()
	{
		this._name = this._item.name;
		this._key = "isv" + this._name;
		// The first child is the sprite that OnEnable and OnMouseUp toggle, so child order in the
		// hierarchy matters.
		sp = transform.GetChild(0).gameObject;
	}

	public virtual void OnEnable()
	{
		if (Settings.data[this._key] == 1)
		{
			this.sp.SetActive(true);
		}
		else
		{
			this.sp.SetActive(false);
		}
	}

	public virtual void OnMouseUp()
	{
		if (Settings.data[this._key] == 1)
		{
			SoundManager.PlaySound("Get");
			this.sp.SetActive(false);
			ItemManager.ShowItem(this._name);
			ItemManager.ShowDetail(this._name);
			Settings.data[this._key] = 0;
			Settings.Save();
		}
		else if (this.MoveFrameAfterGet)
		{
			SoundManager.PlaySound(this.sndMove);
			gameObject.transform.parent.gameObject.SetActive(false);
			this.nextFrame.SetActive(true);
		}
	}

	public virtual void ShowSprite()
	{
	}
}
