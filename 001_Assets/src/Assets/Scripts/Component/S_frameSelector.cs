/*
 * On enable, activates frame2 if issSword is 1 and frame1 otherwise, then deactivates itself so
 * the choice runs once per activation.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityEngine.SceneManagement;

[Serializable]
public class S_frameSelector : MonoBehaviour
{
	[SerializeField]
	private GameObject frame1;
	
	[SerializeField]
	private GameObject frame2;

	public S_frameSelector ()
	{
	}

	public virtual void OnEnable ()
	{
		if (Settings.data["issSword"] == 1) {
			frame2.SetActive(true);
		} else {
			frame1.SetActive(true);
		}
		gameObject.SetActive(false);
	}

	public virtual void Main ()
	{
	}
}
