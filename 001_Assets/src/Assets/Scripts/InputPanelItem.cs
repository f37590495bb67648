/*
 * Runs an item-placement puzzle in which each slot button holds either nothing (index 0) or one of
 * the _items, stored as its array position plus one. A tap on a filled slot hands the item back
 * through ItemManager.ShowItem and empties the slot. A tap on an empty slot takes the item
 * selected in ItemManager and hides it there. After each tap the slots are compared with their
 * answers, and a match marks the panel cleared and persists it in Settings.data under keys built
 * from _name.
 */
using UnityEngine;

[System.Serializable]
class ButtonDataItem
{
	public GameObject button;
	public int ans;
	[HideInInspector]public InputPanelItemButton scr;
}

[System.Serializable]
public class InputPanelItem : MonoBehaviour
{
	[SerializeField] string _name;
	
	[SerializeField] ButtonDataItem[] buttons;
	[SerializeField] GameObject[] _items;
    /// <summary>
    /// Names of the _items objects, cached in Awake; slots match items by these names.
    /// </summary>
    string[] items;
	
	[SerializeField] bool OpenAfterClear;
	[SerializeField] GameObject nextFrame;
	
	[SerializeField] GameObject lampOK;
	[SerializeField] GameObject lampNG;
	
	int isCleared;
	int[] button_idx;
	
	[SerializeField] AudioSource soundSwitch;
	[SerializeField] AudioSource soundOK;
	[SerializeField] AudioSource soundOpen;
	
	public virtual void Awake()
	{
		button_idx = new int[buttons.Length];
		for (var i = 0; i < buttons.Length; i++) {
			buttons [i].scr = (InputPanelItemButton)buttons [i].button.GetComponent (typeof(InputPanelItemButton));
			buttons [i].scr.Init (i);
		}
        items = new string[_items.Length];
        for (var i = 0; i < _items.Length; i++)
        {
            items[i] = _items[i].name;
        }
	}
	
	public virtual void OnEnable()
	{
		isCleared = Settings.data [_name + "_isCleared"];
		
		for (var i = 0; i < buttons.Length; i++) {
			button_idx [i] = Settings.data [_name + "_Num" + i];
		}	
		for (var i = 0; i < buttons.Length; i++) {
			buttons [i].scr.SetPanelIndex (button_idx [i]);
		}
		
		if (isCleared != 0) {
			SetLampCleared ();
		} else {
			SetLampNotCleared ();
		}
	}
	
	public virtual void SetLampCleared()
	{
		lampOK.SetActive (true);
		lampNG.SetActive (false);
	}
	
	public virtual void SetLampNotCleared()
	{
		lampOK.SetActive (false);
		lampNG.SetActive (true);
	}
	
	public virtual void OnDisable()
	{
		SaveData ();
	}
	
	public virtual void SaveData()
	{
		Settings.data [_name + "_isCleared"] = isCleared;
		
		for (var i = 0; i < buttons.Length; i++) {
			Settings.data [_name + "_Num" + i] = button_idx [i];
		}		
		Settings.Save ();
	}
	
	/// <summary>
	/// For example, with _items named A and B, "B" returns 2, and GetItemName(2 - 1) turns it back
	/// into "B".
	/// </summary>
	public virtual int GetItemIndex(string itemName)
	{
		int num = 0;//見つからなかったら=0（0は無しなので）
		for (var i = 0; i < items.Length; i++) {
			if (itemName == items [i]) {
				num = i + 1;
				break;
			}
		}
		return num;
	}

	public virtual string GetItemName(int idx)
	{
		return items[idx];
	}
	
	public virtual void ButtonTapped(int no)
	{
		if (isCleared == 0) {
			// A filled slot is emptied first; the removed item is looked up at button_idx minus
			// one because stored indices are shifted by one.
			if (button_idx [no] > 0) {
				SoundManager.PlaySound (soundSwitch);
                ItemManager.ShowItem (GetItemName(button_idx[no] - 1));
				button_idx [no] = 0;
				buttons [no].scr.SetPanelIndex (button_idx [no]);
			} else {
				string item_name = ItemManager.GetSelectItemName ();
				// An unknown or empty selection yields 0, which leaves the slot empty and the item
				// untouched.
				button_idx [no] = GetItemIndex (item_name);
	            if (button_idx[no] > 0)
	            {
					SoundManager.PlaySound (soundSwitch);
	                buttons[no].scr.SetPanelIndex(button_idx[no]);
					ItemManager.HideItem (item_name);
	            }
			}
			// The check runs after both branches, so emptying a slot can also complete the answer
			// when that slot's ans is 0.
			if (CheckAnswer ()) {
				Clear ();
			}
		} else {
			Open ();
		}
	}
	
	public virtual void Open()
	{
		if (OpenAfterClear) {
			if (isCleared != 0) {
				transform.parent.gameObject.SetActive (false);
				SoundManager.PlaySound (soundOpen);
				nextFrame.SetActive (true);
			}
		}
	}
	
	public virtual bool CheckAnswer()
	{
		bool r = true;
		for (var i = 0; i < buttons.Length; i++) {
			if (buttons [i].ans != button_idx [i]) {
				r = false;
				break;
			}
		}
		return r;
	}
	
	
	/// <summary>
	/// Clearing has no prerequisite check and does not open nextFrame itself; opening happens on a
	/// later tap through Open.
	/// </summary>
	public virtual void Clear()
	{
		SoundManager.PlaySound (soundOK);
		isCleared = 1;
		SaveData ();
		SetLampCleared ();
	}
}
