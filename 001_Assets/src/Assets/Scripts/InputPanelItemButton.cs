/*
 * Shows the sprite for its slot's current item index and reports clicks to the parent panel's
 * ButtonTapped, passing its own index as an int.
 */
using UnityEngine;

[System.Serializable]
public class InputPanelItemButton : MonoBehaviour
{
	[SerializeField] public GameObject _sprites;
	Sprite[] sprites;
	int no;
	SpriteRenderer sr;
	int idx;
	
	public virtual void Init(int _no)
	{
		no = _no;
        sprites = ((ButtonSprites)_sprites.GetComponent (typeof(ButtonSprites))).sprites;
		sr = (SpriteRenderer)GetComponent (typeof(SpriteRenderer));
	}
	
	public virtual void SetPanelIndex(int _idx)
	{
		// Calls made before Init has loaded sprites are ignored, and idx keeps its old value.
		if (sprites != null) {
			idx = _idx;
			sr.sprite = sprites [idx];
		}
	}

	public virtual int GetSelectedIndex()
	{
		return idx;
	}

	public virtual void OnMouseUp ()
	{		
		transform.parent.SendMessage ("ButtonTapped", no);
	}
}
