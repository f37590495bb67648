/*
 * Plays the serialized AudioSource at index i through SoundManager.
 */
using UnityEngine;

[System.Serializable]
public class ClsAudio : MonoBehaviour
{
	[SerializeField] AudioSource[] sounds;

	public virtual void PlaySoundSE(int i)
	{
		SoundManager.PlaySound (sounds [i]);
	}
}
