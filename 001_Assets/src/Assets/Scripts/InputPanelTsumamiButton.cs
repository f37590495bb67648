/*
 * Extends ClsRotationBase with a sprite picker. During InitUpdate it loads the ButtonSprites list
 * and shows the first sprite, and SetPanelIndex later selects another sprite by index.
 */
using UnityEngine;

[System.Serializable]
partial class InputPanelTsumamiButton : ClsRotationBase
{
	[SerializeField] public GameObject _sprites;
	Sprite[] sprites;
	int no;
	SpriteRenderer sr;
	int idx;

	protected override void InitUpdate (){
		base.InitUpdate ();
        sprites = ((ButtonSprites)_sprites.GetComponent(typeof(ButtonSprites))).sprites;
		sr = (SpriteRenderer)GetComponent (typeof(SpriteRenderer));

		SetPanelIndex (0);
	}
	

	public virtual void Init(int _no)
	{
		no = _no;		
	}
	
	public virtual void SetPanelIndex(int _idx)
	{
		if (sprites != null) {
			idx = _idx;
			sr.sprite = sprites [idx];
		}
	}
}
