/*
 * Holds a frame number but does nothing when enabled.
 */
using UnityEngine;

[System.Serializable]
public class HintSelector : MonoBehaviour 
{
	[SerializeField]
	int		frameNum;

	void OnEnable()
	{
	}
}
