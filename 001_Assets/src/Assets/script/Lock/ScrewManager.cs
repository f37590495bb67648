/*
 * Screws that are removed with a driver item. Each screw's state is saved in Settings.data under
 * "isv" + _name + index, where 0 means removed, and Start restores which screws are visible. Screw
 * children report their clicks here. When no screw is still active, the "_isAllDetached" flag is
 * set.
 */
using UnityEngine;

//ネジのofやcastが遅いので、setActive、arrayを使用する動作に変更。
[System.Serializable]
public class ScrewManager : MonoBehaviour {
	[SerializeField]
	private string _name;
	[SerializeField]
	private GameObject driver;
	[SerializeField]
	private GameObject[] screws;
	string key;
	[SerializeField]
	private bool isDriverHide;

	[SerializeField]
	private bool OpenAfterAllDetached;
	[SerializeField]
	private GameObject OpenButton;

	[SerializeField]
	private AudioSource soundDetach;

	public virtual void Start () {
		key = "isv" + _name;
	
		SetActiveScrews();
	}

	public virtual void OnScrewTapped (GameObject screw) {
	
	    // This runs before the driver check. Once all screws are off, tapping any screw clicks
	    // OpenButton, whatever item is selected.
	    if (Settings.data[_name + "_isAllDetached"] == 1) OpenButton.SendMessage("OnMouseUp");
	
		if (ItemManager.IsSelect(driver.name)) {

			if (soundDetach == null) SoundManager.PlaySound("Screw");
			else SoundManager.PlaySound(soundDetach);

			// GetScrewIndex falls back to 0 for an object that is not in screws, so that case
			// writes slot 0's key.
			Settings.data[key + GetScrewIndex(screw)] = 0;

			screw.SetActive(false);
			
			// IsAllScrewHidden reads activeInHierarchy, so it depends on the SetActive(false) call
			// above having already run.
			if (isDriverHide && IsAllScrewHidden()) ItemManager.HideItem(driver.name);

			if (IsAllScrewHidden()) Settings.data[_name + "_isAllDetached"] = 1;
			
			Settings.Save();
		}
	}
	
	public virtual bool IsAllScrewHidden () {
		bool result = true;
		for (int i = 0; i<screws.Length; i++) {
			if (screws[i].activeInHierarchy) {
				result = false;
				break;
			}
		}
		
		return result;
	}
	
	public virtual int GetScrewIndex (GameObject screw) {
		for (int i = 0; i<screws.Length; i++) {
	    	if (screws[i] == screw) {
	    		return i;
	   		}
		}
		
		Debug.Log("Error!! Screw can't get!!!");
		return 0;
	}
	public virtual void SetActiveScrews () {
		for (int i = 0; i < screws.Length; i++) {
			// For example, _name "box" and i 2 give the key "isvbox2". Any value other than 0
			// shows the screw.
			if (Settings.data[key + i] == 0) {
				screws[i].SetActive(false);
			}
			else {
				screws[i].SetActive(true);
			}
		}
	}
}
