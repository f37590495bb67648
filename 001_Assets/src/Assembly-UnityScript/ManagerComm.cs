/*
 * Shows one serialized frame at a time, starting with the first when the object wakes.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityEngine.SceneManagement;

[Serializable]
public class ManagerComm : MonoBehaviour
{
	[SerializeField]
	protected GameObject[] frames;
	
	protected int idx;

	public ManagerComm ()
	{
	}

	public virtual void Awake ()
	{
		ChangeFrame(0);
	}

	public virtual void ChangeFrame (int _idx)
	{
		int frameIndex = 0;
		while (frameIndex < frames.Length) {
			frames[frameIndex].SetActive(false);
			frameIndex++;
		}
		// _idx must lie within frames; by now every frame has been hidden.
		idx = _idx;
		frames[idx].SetActive(true);
	}
}
