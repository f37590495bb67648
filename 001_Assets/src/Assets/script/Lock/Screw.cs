using UnityEngine;

[System.Serializable]
public class Screw : MonoBehaviour {

	/// <summary>
	/// Sends itself to the parent's OnScrewTapped, so each screw must be a direct child of its
	/// manager.
	/// </summary>
	public virtual void OnMouseUp () {
		transform.parent.SendMessage("OnScrewTapped", gameObject);
	}

}
