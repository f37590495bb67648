/*
 * Places the selected item on this spot once and shows the optional placed sprite from the saved
 * iss flag, both on enable and right after placement.
 */
using UnityEngine;

[System.Serializable]
public class SetItem2_Ball : MonoBehaviour
{

	[SerializeField]
	private GameObject _item;
	[SerializeField]
	private AudioSource soundSet;
	[SerializeField]
	private AudioSource soundMove;
	[SerializeField]
	private GameObject nextFrame;

	[HideInInspector]
	public GameObject parent;

	[SerializeField]
	private GameObject spSet;
	private string _name;
	private string _key;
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
		if (Settings.data[_key] == 1)
		{
			if (spSet)
			{
				spSet.SetActive(true);
			}
		}
		else
		{
			if (spSet)
			{
				spSet.SetActive(false);
			}
		}
	}

	public virtual void OnMouseUp()
	{
		if (ItemManager.IsSelect(_name) && Settings.data[_key] == 0)
		{
			Settings.data[_key] = 1;
			SoundManager.PlaySound(soundSet);
			// OnEnable does not rerun while this object stays active, so the sprite is refreshed
			// here directly.
			SetEnable();
			ItemManager.HideItem(_name);
			Settings.Save();
			// Without nextFrame the view stays on this frame after placing.
			if (nextFrame)
			{
				parent.SetActive(false);
				nextFrame.SetActive(true);
			}
		}
	}

	public virtual void Main()
	{
	}
}
