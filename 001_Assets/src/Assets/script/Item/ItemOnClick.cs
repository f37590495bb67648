/*
 * Passes this slot's index to ItemTapped on the object two levels up when the slot is tapped.
 */
using UnityEngine;

[System.Serializable]
public class ItemOnClick : MonoBehaviour {

	[SerializeField]
	private int idx;
	
	public virtual void OnMouseUp () {
		transform.parent.parent.SendMessage("ItemTapped", idx);
	}
}
