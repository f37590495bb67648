/*
 * Stores this GameObject's name in PlayerPrefs under "CurrentFrame" each time the component is
 * enabled, replacing any earlier value.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityEngine.SceneManagement;

[Serializable]
public class SaveCurrentFrame : MonoBehaviour
{
	public SaveCurrentFrame ()
	{
	}

	public virtual void OnEnable ()
	{
		PlayerPrefs.SetString("CurrentFrame", gameObject.name);
	}

	public virtual void Main ()
	{
	}
}
