/*
 * Shows one sprite from the ButtonSprites list on _sprites and forwards taps to the parent panel
 * as "index,direction"; a mouse click sends "up".
 */
using UnityEngine;

[System.Serializable]
public class InputPanelImageButton : MonoBehaviour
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
		if (sprites != null) {
			idx = _idx;
			sr.sprite = sprites [idx];
		}
	}
	
	//上下
	public virtual void SetNextPanel(string d)
	{
		if (d == "up") {
			idx++;
			// Wraps around: with four sprites, "up" from 3 gives 0 and "down" from 0 gives 3. Any
			// other direction leaves idx unchanged.
			if (idx == sprites.Length) {
				idx = 0;
			}
		} else if (d == "down") {
			idx--;
			if (idx == -1) {
				idx = sprites.Length - 1;
			}
		}
		SetPanelIndex (idx);
	}

	public virtual int GetSelectedIndex()
	{
		return idx;
	}

  public virtual void OnMouseUp()
  {
    UpDownTapped("up");
  }
	
	public virtual void UpDownTapped(string d)
	{
		transform.parent.SendMessage ("ButtonTapped", no + "," + d);
	}
}
