/*
 * Runs a knob puzzle. Each button tap turns the knob 45 degrees and adds the button's index to a
 * buffer, and the buffer is checked against ans once the turn finishes. A complete wrong sequence,
 * or a right one whose requirements are not met, turns the knob back to zero, while a match clears
 * the panel. The cleared flag is stored in Settings under the panel name plus "_isCleared" and is
 * reloaded on every enable. After clearing, taps go to Open instead.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class InputPanel : MonoBehaviour {

	//16bit
	[SerializeField]
	private string _name;
	[SerializeField]
	private ButtonTsumamiData[] buttons;//押しボタンを使えば可変にできます。
	[SerializeField]
	private bool OpenAfterClear;
	[SerializeField]
	private GameObject nextFrame;
	[SerializeField]
	private GameObject lampOK;
	[SerializeField]
	private GameObject lampNG;
	private int isCleared;//default = 0
	[SerializeField]
	private AudioSource soundSwitch;
	[SerializeField]
	private AudioSource soundOK;
	[SerializeField]
	private AudioSource soundNG;
	[SerializeField]
	private AudioSource soundOpen;
	
	[SerializeField]
	private int[] ans;
	private ArrayList ansBuffer;
	
	[SerializeField]
	private GameObject tsumami;

	[SerializeField]
	private clsRequirement[] preRequestment;

	public virtual void Awake () {
		ansBuffer = new ArrayList();
		for (int i=0; i<buttons.Length; i++) {
			buttons[i].scr = (InputPanelTsumamiButton)buttons[i].button.GetComponent(typeof(InputPanelTsumamiButton));
			buttons[i].scr.Init(i);
		}
	}

	public virtual void OnEnable () {
		LoadData();
		ansBuffer.Clear();
		if (isCleared != 0) SetLampCleared();
		else {
			SetLampNotCleared();
			EnableButtons();
		}
		InitTsumami();
	}

	public virtual void OnDisable () {
		SaveData();
	}
	public virtual void SaveData () {
		Settings.data[_name + "_isCleared"] = isCleared;
		Settings.Save();
	}
	public virtual void LoadData () {
		isCleared = Settings.data[_name + "_isCleared"];
	}

	//16bit
	public virtual void ButtonTapped (int no) {

		if (isCleared == 0) {
			// The buttons stay inactive until TsumamiRotationEnd, or the reset tween it starts,
			// turns them back on, so a tap cannot start a second turn mid-rotation.
			DisableButtons();

			if (ansBuffer.Count == ans.Length) ansBuffer.RemoveAt(0);
			ansBuffer.Add(no);
			SoundManager.PlaySound(soundSwitch);
			
			RotateTsumami(no);
		}
		else Open();
	}
	
	public virtual void Open () {
		// Both the OpenAfterClear flag and the cleared state are required. The panel's parent is
		// hidden before nextFrame is shown.
		if (OpenAfterClear && isCleared != 0) {
			gameObject.transform.parent.gameObject.SetActive(false);
			SoundManager.PlaySound(soundOpen);
			nextFrame.SetActive(true);
		}
	}

	//16bit
	public virtual string CheckAnswer () {
		string result = "OK";
		int[] buff = ansBuffer.ToArray(typeof(int)) as int[];

		// A buffer shorter than ans gives "NG" and keeps collecting. Once the lengths match, the
		// buffer is cleared whether right or wrong. For example, with ans {0,1}, taps 0 and then 0
		// give "NG" and then "NG_RESET".
		if (ans.Length == buff.Length) {
			for (int i=0; i<ans.Length; i++) {
				if (ans[i] != buff[i]) {
					result = "NG_RESET";
					break;
				}
			}
			ansBuffer.Clear();
		}
		else {
			result = "NG";
		}
		
		return result;
	}

	public virtual void InitTsumami () {
		float z = 0;
		Quaternion q = tsumami.transform.rotation;
		q.z = z;
		tsumami.transform.rotation = q;
	}
	
	//16bit
	public virtual void RotateTsumami (int no) {
		// Button 0 adds 45 degrees to the current euler z and any other index subtracts 45. iTween
		// calls TsumamiRotationEnd on this object once the 0.3-second turn ends.
		float z = tsumami.transform.rotation.eulerAngles.z;
		float deg = 45;
		int rx;
		if (no==0) rx = 1; 
		else rx = -1;

		iTween.RotateTo(tsumami, iTween.Hash("z", z+deg*rx, "time", 0.3f, "oncompletetarget", gameObject, "oncomplete", "TsumamiRotationEnd"));
	}
	
	public virtual IEnumerator TsumamiRotationEnd () {
		string result = CheckAnswer();

		//preRequestmentが存在しないと回答条件を満たせなかった場合
		if (result == "OK" && !clsRequirement.IsSatisfy(preRequestment)) result = "NG_RESET";

		if (result == "OK") {
			yield return new WaitForSeconds(0.4f);	//0.3sec＋アニメ時の余裕で0.1sec
			Clear();
			EnableButtons();
		}
		else if (result == "NG_RESET") {
			yield return new WaitForSeconds(0.4f);	//0.3sec＋アニメ時の余裕で0.1sec
			SoundManager.PlaySound(soundNG);
			// The buttons come back only when this return-to-zero tween completes.
			iTween.RotateTo(tsumami, iTween.Hash("z", 0, "time", 0.3f, "oncompletetarget", gameObject, "oncomplete", "EnableButtons"));
		}
		else EnableButtons();
	}
	
	//16bit
	public virtual void EnableButtons () {
		for (int i=0; i<buttons.Length; i++) {
			buttons[i].button.SetActive(true);
		}
	}
	//16bit
	public virtual void DisableButtons () {
		for (int i=0; i<buttons.Length; i++) {
			buttons[i].button.SetActive(false);
		}
	}
	
	/// <summary>
	/// Saves right away instead of waiting for OnDisable. TsumamiRotationEnd re-enables the buttons
	/// afterwards, so the next tap reaches Open.
	/// </summary>
	public virtual void Clear () {
		SoundManager.PlaySound(soundOK);
		isCleared = 1;
		SaveData();
		SetLampCleared();
	}

	public virtual void SetLampCleared () {
		if (lampOK) lampOK.SetActive(true);
		if (lampNG) lampNG.SetActive(false);
	}
	public virtual void SetLampNotCleared () {
		if (lampOK) lampOK.SetActive(false);
		if (lampNG) lampNG.SetActive(true);
	}

}
