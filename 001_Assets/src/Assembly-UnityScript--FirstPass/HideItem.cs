/*
 * Hides spSet on enable when every requirement matches its saved value, and shows it otherwise.
 */
using System;
using UnityEngine;
[Serializable]
public class HideItem : MonoBehaviour
{
	[SerializeField]
	private GameObject spSet;

	[SerializeField]
	private clsRequirement[] requirement;

	public HideItem()
	{
	}

	public virtual void OnEnable()
	{
		if (IsHide())
		{
			spSet.SetActive(false);
		}
		else
		{
			spSet.SetActive(true);
		}
	}

	public virtual bool IsHide()
	{
		// Starts true, so a null or empty requirement list hides spSet; every entry is checked
		// with no early exit.
		bool result = true;
		if (this.requirement != null)
		{
			int index = 0;
			while (index < this.requirement.Length)
			{
				if (Settings.data[this.requirement[index].key] != this.requirement[index].v)
				{
					result = false;
				}
				index++;
			}
		}
		return result;
	}
}
