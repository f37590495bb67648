/*
 * Uses the selected inventory item on this spot once; success sets its flag and the shared isFire
 * flag, saves, and may move to another frame.
 */
using UnityEngine;

[System.Serializable]
public class DanroFire : MonoBehaviour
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
		// parent defaults to the enclosing object, which is the one hidden when a frame switch
		// happens.
		if (!parent)
		{
			parent = transform.parent.gameObject;
		}
	}

	public virtual void OnMouseUp()
	{
		// A repeat click after success finds the flag at 1 and so takes the failure branch.
		if (ItemManager.IsSelect(_name) && Settings.data[_key] == 0)
		{
			Settings.data[_key] = 1;
			Settings.data["isFire"] = 1;
			SoundManager.PlaySound(soundSet);
			ItemManager.HideItem(_name);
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
