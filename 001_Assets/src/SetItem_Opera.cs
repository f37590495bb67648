/*
 * Reacts to a click with the selected item by setting its iss flag, saving and optionally changing
 * frames; otherwise it plays the failure sound.
 */
using UnityEngine;

[System.Serializable]
public class SetItem_Opera : MonoBehaviour
{

	[SerializeField]
	private GameObject _item;
	[SerializeField]
	private AudioSource soundNC;
	[SerializeField]
	private GameObject nextFrameNC;
	[SerializeField]
	private AudioSource soundSet;
	[SerializeField]
	private GameObject nextFrame;

	[HideInInspector]
	public GameObject parent;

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

	public virtual void OnMouseUp()
	{
		// There is no check on the flag's current value and no HideItem call, so success repeats
		// on every click while the item stays selected.
		if (ItemManager.IsSelect(_name))
		{
			Settings.data[_key] = 1;
			SoundManager.PlaySound(soundSet);
			Settings.Save();
			if (nextFrame)
			{
				parent.SetActive(false);
				nextFrame.SetActive(true);
			}
		}
		else
		{
			SoundManager.PlaySound(soundNC);
			if (nextFrameNC)
			{
				parent.SetActive(false);
				nextFrameNC.SetActive(true);
			}
		}
	}

	public virtual void Main()
	{
	}
}
