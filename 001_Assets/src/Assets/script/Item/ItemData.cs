/*
 * When both localized sprites are assigned, picks the Japanese one on a Japanese system and the
 * English one otherwise, then updates any inventory slot already showing this item.
 */
using UnityEngine;

[System.Serializable]
public class ItemData : MonoBehaviour {
	[HideInInspector]
	public string itemName;
	public Sprite sprite;
	public int idx;
	[SerializeField]
	private Sprite sprite_en;
	[SerializeField]
	private Sprite sprite_ja;
	public float detailScale = 1;

	public virtual void Start () {
		if (sprite_en && sprite_ja) {
			if (Application.systemLanguage == SystemLanguage.Japanese) 
				sprite = sprite_ja;
			else 
				sprite = sprite_en;
			SlotData sd = ItemManager.GetSlotItem(itemName);
			if (sd != null) sd.sr.sprite = sprite;
		}
	}
}
