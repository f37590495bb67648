using UnityEngine;

[System.Serializable]
public class ClsAudio : MonoBehaviour
{
	[SerializeField] AudioSource[] sounds;

	public virtual void PlaySoundSE_RayAllSelf(int i)
	{
		SoundManager.PlaySound (sounds [i]);
	}
}
