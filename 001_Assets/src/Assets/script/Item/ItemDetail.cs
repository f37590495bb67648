/*
 * Item detail panel: SetSprite shows an image at an even x and y scale, and the close handler
 * plays a sound and hides the panel.
 */
using UnityEngine;

[System.Serializable]
public class ItemDetail : MonoBehaviour {

	[SerializeField]
	private SpriteRenderer sr;

	public virtual void Start () {
	}
	
	public virtual void Update () {
	
	}

	public virtual void OnCloseTapped () {
		SoundManager.PlaySound("ItemSelect");
		gameObject.SetActive(false);
	}
	
	public virtual void SetSprite (Sprite sp, float scale) {
		sr.sprite = sp;
		sr.transform.localScale = new Vector3(scale, scale, 1);
	}
}
