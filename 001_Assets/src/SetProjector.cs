/*
 * Before placement, a click with the item selected sets its iss flag and shows the placed sprite
 * in place; after placement each click moves on to one of two frames.
 */
using UnityEngine;

[System.Serializable]
public class SetProjector : MonoBehaviour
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
	private AudioSource soundMove;
	[SerializeField]
	private GameObject nextFrame;
	[SerializeField]
	private GameObject nextFrame2;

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
		if (Settings.data[_key] == 1)
		{
			SoundManager.PlaySound(soundMove);
			parent.SetActive(false);
			// The destination depends on the issCard flag: 1 opens nextFrame2, and any other value
			// opens nextFrame.
			if (Settings.data["issCard"] == 1)
			{
				nextFrame2.SetActive(true);
			}
			else
			{
				nextFrame.SetActive(true);
			}
		}
		else
		{
			if (ItemManager.IsSelect(_name) && Settings.data[_key] == 0)
			{
				Settings.data[_key] = 1;
				SoundManager.PlaySound(soundSet);
				// Placement stays on this frame, so the sprite is refreshed directly, and the next
				// click then takes the first branch.
				SetEnable();
				ItemManager.HideItem(_name);
				Settings.Save();
			}
			else
			{
				// With no nextFrameNC a wrong click does nothing at all, not even the sound.
				if (nextFrameNC)
				{
					SoundManager.PlaySound(soundNC);
					parent.SetActive(false);
					nextFrameNC.SetActive(true);
				}
			}
		}
	}

	public virtual void Main()
	{
	}
}
