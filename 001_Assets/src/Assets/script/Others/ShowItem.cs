/*
 * On enable, spSet is shown only when every requirement's key in Settings.data equals its v. A
 * null or empty array shows it.
 */
using UnityEngine;

[System.Serializable]
public class ShowItem : MonoBehaviour {
	[SerializeField]
	private GameObject spSet;

	[SerializeField]
	private clsRequirement[] requirement;
	
	public virtual void OnEnable () {
		Show();
	}

	public virtual void Show () {
		if (IsShow()) spSet.SetActive(true);
		else spSet.SetActive(false);
	}
	
	public virtual bool IsShow () {
		bool result = true;
		
		if (requirement != null) {
			for (int i=0; i<requirement.Length; i++) {
				// The loop does not stop at a mismatch, and one mismatch is enough to hide spSet.
				if (Settings.data[requirement[i].key] != requirement[i].v) result = false;
			}
		}
		
		return result;
	}
}
