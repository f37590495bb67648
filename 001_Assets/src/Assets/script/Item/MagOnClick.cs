/*
 * A click on this object opens the item detail view through ItemManager.ShowDetail.
 */
using UnityEngine;

[System.Serializable]
public class MagOnClick : MonoBehaviour {

	public virtual void OnMouseUp () {
		ItemManager.ShowDetail();
	}
}
