/*
 * Keeps the inventory as six static slots built in Awake from the "Items" and "slots" children, so
 * every static method needs Awake to have run first. Items are looked up by their GameObject name,
 * and each item's idx fixes the slot it goes into. Slot contents persist in PlayerPrefs as one
 * comma-joined string with one field per slot. A slot counts as selected while its frame is
 * active, and the detail view shows a slot's sprite at that slot's stored scale.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[System.Serializable]
public class SlotData {
	public string itemName;
	public SpriteRenderer sr;
	public GameObject frame;
	public float detailScale;
}

[System.Serializable]
public class ItemManager : MonoBehaviour {
	private ItemData[] _items;
	
	[NonSerialized]
	private static GameObject itemDetail;

	[NonSerialized]
	private static SlotData[] slots;
	[NonSerialized]
	private static Dictionary<string, ItemData> items;
	
	[NonSerialized]
	private static GameObject objHintManager;

	public virtual void Awake () {
		Debug.Log("ItemManager Start.");
		itemDetail = transform.Find("ItemDetail").gameObject;
		itemDetail.SetActive(false);
		
		items = new Dictionary<string, ItemData>();
		
		Transform itemFrame = gameObject.transform.Find("Items");

		ItemData d = null;
		for (int i=0; i < itemFrame.childCount; i++) {

			d = (ItemData)itemFrame.GetChild(i).GetComponent(typeof(ItemData));
			d.itemName = d.gameObject.name;
			// Every child of "Items" must carry an ItemData and have a unique name, because
			// Dictionary.Add throws on a repeated key.
			items.Add(d.itemName, d);
		}
		
		slots = new SlotData[6];
		Transform slotFrame = transform.Find("slots");
		Transform slot = null;
		for (int i=0; i < slots.Length; i++) {
			slots[i] = new SlotData();
			
			slot = slotFrame.Find("slot"+i);
			
			slots[i].itemName = string.Empty;
			slots[i].sr = (SpriteRenderer)slot.Find("item_img").GetComponent(typeof(SpriteRenderer));
			slots[i].frame = slot.Find("frame").gameObject;
			
			slots[i].sr.sprite = null;
			slots[i].frame.SetActive(false);
		}
		
		LoadData();
		
		objHintManager = GameObject.Find("HintManager");
	}

	public static void LoadData () {
		// The default of five commas splits into six empty fields, so a first run starts with
		// every slot empty. Each stored name goes back through ShowItem, which places it by the
		// item's idx, not by its position in the string.
		string data = PlayerPrefs.GetString("Items", ",,,,,");
		string[] ary = data.Split(","[0]);
		
		for (int i=0; i < ary.Length; i++) {
			if (ary[i] != string.Empty) ShowItem(ary[i]);
		}
	}

	public static void SaveData () {
		string data = string.Empty;
		// Commas go only between slots. For example, A in slot 0 and B in slot 2 save as
		// "A,,B,,,", which is six fields.
		for (int i=0; i < slots.Length; i++) {
			data += slots[i].itemName;
			if (i != slots.Length -1) data += ",";
		}
		PlayerPrefs.SetString("Items", data);
	}
	
	//itemsに存在して、選択状態かどうか
	public static bool IsSelect (string _name) {
		bool result = false;
		for (int i=0; i < slots.Length; i++) {
			// A name counts as selected only while its slot's frame is active.
			if (slots[i].itemName == _name && slots[i].frame.activeInHierarchy) result = true;
		}
		
		return result;
	}
	
	public static string GetSelectItemName () {
		string selectName = string.Empty;
		for (int i=0; i < slots.Length; i++) {
			// Returns the first slot with an active frame, or an empty string when no frame is
			// active.
			if (slots[i].frame.activeInHierarchy) {
				selectName = slots[i].itemName;
				break;
			}
		}
	
		return selectName;
	}
	
	public static SlotData GetSelectSlotItem () {
		SlotData sd = null;
		for (int i=0; i < slots.Length; i++) {
			if (slots[i].frame.activeInHierarchy) {
				sd = slots[i];
				break;
			}
		}
	
		return sd;
	}
	public static SlotData GetSlotItem (string _name) {
		SlotData sd = null;
		for (int i=0; i < slots.Length; i++) {
			// An empty name matches the first empty slot, not null.
			if (slots[i].itemName == _name) {
				sd = slots[i];
				break;
			}
		}
	
		return sd;
	}
	
	public static void ShowItem (string _name) {
		// An unknown name leaves itemData null and logs an error. A known item overwrites whatever
		// its idx slot holds, with a warning first.
		items.TryGetValue(_name, out ItemData itemData);
		if (itemData) {
			if (slots[itemData.idx].itemName != string.Empty) Debug.LogWarning(slots[itemData.idx].itemName + "->" + itemData.itemName);
			slots[itemData.idx].itemName = itemData.itemName;
			slots[itemData.idx].sr.sprite = itemData.sprite;
			slots[itemData.idx].detailScale = itemData.detailScale;
		}
		else Debug.LogError("ItemManager : ShowItem:"+_name+" is not exists.");
	}
	
	public static void HideItem (string _name) {
		bool isExists = false;
		for (int i=0; i < slots.Length; i++) {
			// Clears every slot holding the name, not only the first one, and also deselects it.
			if (slots[i].itemName == _name) {
				slots[i].itemName = string.Empty;
				slots[i].sr.sprite = null;
				slots[i].frame.SetActive(false);
				isExists = true;
			}
		}
		
		if (!isExists) Debug.Log("ItemManager : HideItem:"+_name+" is not exists.");
	}
	
	public virtual void ItemTapped (int idx) {
		// Taps on empty slots do nothing. Tapping the selected slot deselects it. Tapping any
		// other slot first clears all frames, so at most one stays selected.
		if (slots[idx].itemName != string.Empty) {
			SoundManager.PlaySound("ItemSelect");
		
			if (slots[idx].frame.activeInHierarchy) {
				slots[idx].frame.SetActive(false);
			}
			else {
				for (int i=0; i < slots.Length; i++) {
					slots[i].frame.SetActive(false);
				}
				slots[idx].frame.SetActive(true);
			}
		}
	}

	public static void ShowDetail () {
		SlotData sd = GetSelectSlotItem();

		if (sd != null) {
			// The hint is closed only if a HintManager object was found during Awake.
			if (objHintManager) objHintManager.SendMessage("CloseHint");

			SoundManager.PlaySound("ItemSelect");
			itemDetail.SetActive(true);
		
			ItemDetail itemDetailScript = (ItemDetail)itemDetail.GetComponent(typeof(ItemDetail));
			itemDetailScript.SetSprite(sd.sr.sprite, sd.detailScale);
		}
	}
	
	//アイテム名より表示
	public static void ShowDetail (string _name) {
		// Unlike the parameterless overload, this finds the slot by name whether or not it is
		// selected, plays no sound and leaves any hint open.
		SlotData sd = GetSlotItem(_name);

		if (sd != null) {
			itemDetail.SetActive(true);
		
			ItemDetail itemDetailScript = (ItemDetail)itemDetail.GetComponent(typeof(ItemDetail));
			itemDetailScript.SetSprite(sd.sr.sprite, sd.detailScale);
		}
	}
	
	public static void CloseDetail () {
		if (itemDetail.activeInHierarchy) itemDetail.SetActive(false);
	}
	
	//icons
	public virtual void HideItemManager () {
		gameObject.SetActive(false);
	}
	public virtual void ShowItemManager () {
		gameObject.SetActive(true);
	}

}
