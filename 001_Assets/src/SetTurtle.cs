/*
 * Works as a two-stage placement spot with an animated set: the first successful click saves the
 * iss flag, then a coroutine shows two sprites half a second apart, and later clicks move to
 * nextFrame.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SetTurtle : MonoBehaviour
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
	private AudioSource soundSet2;
	[SerializeField]
	private AudioSource soundMove;
	[SerializeField]
	private GameObject nextFrame;

	[HideInInspector]
	public GameObject parent;

	[SerializeField]
	private GameObject spSet;
	[SerializeField]
	private GameObject spSet2;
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
			if (spSet2)
			{
				spSet2.SetActive(true);
			}
		}
		else
		{
			if (spSet)
			{
				spSet.SetActive(false);
			}
			if (spSet2)
			{
				spSet2.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Plays soundSet and shows spSet, waits 0.5 seconds of scaled time, then plays soundSet2 and
	/// shows spSet2.
	/// </summary>
	public virtual IEnumerator ShowSprite()
	{
		SoundManager.PlaySound(soundSet);
		if (spSet)
		{
			spSet.SetActive(true);
		}
		yield return new WaitForSeconds(0.5f);
		SoundManager.PlaySound(soundSet2);
		if (spSet2)
		{
			spSet2.SetActive(true);
		}
	}

	/// <summary>
	/// Unity runs an IEnumerator OnMouseUp as a coroutine, which lets this handler wait on
	/// ShowSprite.
	/// </summary>
	public virtual IEnumerator OnMouseUp()
	{
		if (Settings.data[_key] == 1)
		{
			SoundManager.PlaySound(soundMove);
			parent.SetActive(false);
			nextFrame.SetActive(true);
		}
		else
		{
			if (ItemManager.IsSelect(_name) && Settings.data[_key] == 0)
			{
				// The flag and save come before the animation, so progress is kept even if the
				// object is disabled mid-wait, which stops the coroutine.
				Settings.data[_key] = 1;
				ItemManager.HideItem(_name);
				Settings.Save();
				yield return StartCoroutine(ShowSprite());
			}
			else
			{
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
