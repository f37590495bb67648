/*
 * Clicking this object stops the assigned bgm AudioSource.
 */
using UnityEngine;

[System.Serializable]
public class StopBGM : MonoBehaviour {
	[SerializeField]
	private AudioSource bgm;

	public virtual void OnMouseUp () {
		bgm.Stop();
	}
}
