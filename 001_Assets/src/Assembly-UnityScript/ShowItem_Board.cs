/*
 * Each time the object is enabled, shows or hides spSet based on the Board_Num setting for this
 * object's no.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityEngine.SceneManagement;

[Serializable]
public class ShowItem_Board : MonoBehaviour
{
	[SerializeField]
	private GameObject spSet;
	
	[SerializeField]
	private int no;

	public ShowItem_Board ()
	{
	}

	public virtual void OnEnable ()
	{
		Show();
	}

	public virtual void Show ()
	{
		if (IsShow()) {
			spSet.SetActive(true);
		} else {
			spSet.SetActive(false);
		}
	}

	public virtual bool IsShow ()
	{
		bool result = true;
		// Any nonzero value counts as shown; for example, no 3 reads Board_Num3.
		if (Settings.data["Board_Num" + no] == 0) {
			result = false;
		}
		return result;
	}

	public virtual void Main ()
	{
	}
}
