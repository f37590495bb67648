/*
 * Acts as one dial of the bomb panel: it shows sprites[idx] and reports taps to its parent as its
 * index plus a direction.
 */
using System;
using UnityEngine;
[Serializable]
public class InputPanelBombButton : MonoBehaviour
{
	[SerializeField]
	public GameObject _sprites;

	private Sprite[] sprites;

	private int no;

	private SpriteRenderer sr;

	private int idx;

	public InputPanelBombButton()
	{
	}

	public virtual void Init(int _no)
	{
		no = _no;
		sprites = ((ButtonSprites)_sprites.GetComponent(typeof(ButtonSprites))).sprites;
		sr = (SpriteRenderer)GetComponent(typeof(SpriteRenderer));
	}

	public virtual void SetPanelIndex(int _idx)
	{
		// Does nothing until Init has loaded the sprite list.
		if (sprites != null)
		{
			idx = _idx;
			sr.sprite = sprites[idx];
		}
	}

	public virtual void SetNextPanel(string d)
	{
		if (d == "up")
		{
			idx++;
			// Wraps around: with 10 sprites, up from 9 gives 0, and down from 0 gives 9.
			if (idx == sprites.Length)
			{
				idx = 0;
			}
		}
		else if (d == "down")
		{
			idx--;
			if (idx == -1)
			{
				idx = sprites.Length - 1;
			}
		}
		SetPanelIndex(idx);
	}

	public virtual int GetSelectedIndex()
	{
		return idx;
	}

	public virtual void OnMouseUp()
	{
		// A tap always steps upward; "down" is reachable only by calling UpDownTapped directly.
		UpDownTapped("up");
	}

	public virtual void UpDownTapped(string d)
	{
		transform.parent.SendMessage("ButtonTapped", no + "," + d);
	}
}
