/*
 * Shows a pickup sprite only when every requirement entry matches its saved value and the item
 * flag is still 1. Tapping a visible sprite collects the item and writes the flag to 0.
 */
using System;
using UnityEngine;
[Serializable]
public class GetItemReq : MonoBehaviour
{
	[SerializeField]
	private clsRequirement[] requirement;

	[SerializeField]
	private GameObject _item;

	private string _name;

	private string _key;

	public GameObject sp;

	public GetItemReq()
	{
	}

	public virtual void Awake()
	{
		this._name = this._item.name;
		this._key = "isv" + this._name;
	}

	public virtual void OnEnable()
	{
		if (IsSatisfyRequirement())
		{
			if (Settings.data[this._key] == 1)
			{
				sp.SetActive(true);
			}
			else
			{
				sp.SetActive(false);
			}
		}
		else
		{
			sp.SetActive(false);
		}
	}

	public virtual void OnMouseUp()
	{
		// Ignores taps while the sprite is hidden, for example when requirements were unmet at
		// enable time.
		if (sp.activeInHierarchy)
		{
			if (Settings.data[this._key] == 1)
			{
				SoundManager.PlaySound("Get");
				sp.SetActive(false);
				ItemManager.ShowItem(this._name);
				ItemManager.ShowDetail(this._name);
				Settings.data[this._key] = 0;
				Settings.Save();
			}
		}
	}

	public virtual bool IsSatisfyRequirement()
	{
		if (this.requirement != null)
		{
			int index = 0;
			while (index < this.requirement.Length)
			{
				// Returns at the first mismatch, and a null or empty array counts as satisfied.
				if (Settings.data[this.requirement[index].key] != this.requirement[index].v)
				{
					return false;
				}
				index++;
			}
		}
		return true;
	}
}
