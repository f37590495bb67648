/*
 * Runs a sequence puzzle that is solved when the most recent taps, in order, equal the ans list of
 * button indices. Each tap flashes the tapped button through a ButtonPress message, can notify
 * another object, and feeds a rolling buffer that keeps at most ans.Length entries. Only the
 * cleared flag is persisted in Settings.data; OnEnable resets the buffer and the button states.
 * Clearing also depends on preRequestment and opens nextFrame at once when OpenAfterClearAuto is
 * set.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
class ButtonSeqData
{
	public GameObject button;
	[HideInInspector]public InputPanelSeqButton scr;
}

[System.Serializable]
public class InputPanelSeq : MonoBehaviour
{
	[SerializeField] string _name;
	
	[SerializeField] ButtonSeqData[] buttons;
	
	[SerializeField] bool OpenAfterClear;
	[SerializeField] bool OpenAfterClearAuto;
	[SerializeField] GameObject nextFrame;
	
	[SerializeField] GameObject lampOK;
	[SerializeField] GameObject lampNG;
	
	int isCleared = 0;
	
	[SerializeField] AudioSource soundSwitch;
	[SerializeField] AudioSource soundOK;
	[SerializeField] AudioSource soundOpen;
	
	[SerializeField] int[] ans;
	/// <summary>
	/// Holds the latest taps as boxed ints, oldest first.
	/// </summary>
	ArrayList ansBuffer;
	
	//攻略情報
	[SerializeField] clsRequirement[] preRequestment;

	[SerializeField] bool SendMessageOnButtonTapped;
	[SerializeField] GameObject objSendMessageOnButtonTapped;
	
	public virtual void Awake()
	{
		ansBuffer = new ArrayList ();
		for (var i = 0; i < buttons.Length; i++) {
			buttons [i].scr = (InputPanelSeqButton)buttons [i].button.GetComponent (typeof(InputPanelSeqButton));
			buttons [i].scr.Init (i);
		}
	}
	
	public virtual void OnEnable()
	{
		isCleared = Settings.data [_name + "_isCleared"];
		
		for (var i = 0; i < buttons.Length; i++) {
			buttons [i].scr.InitButton ();
		}	
		
		ansBuffer.Clear ();
		if (isCleared != 0) {
			SetLampCleared ();
		} else {
			SetLampNotCleared ();
		}
	}
	
	public virtual void OnDisable()
	{
		SaveData ();
	}
	
	public virtual void SaveData()
	{
		Settings.data [_name + "_isCleared"] = isCleared;
		Settings.Save ();
	}
	
	public virtual void ButtonTapped(int  no)
	{
		if (isCleared == 0) {
			SoundManager.PlaySound (soundSwitch);
			// ButtonPress lights the button briefly and, once it resets, lets it be tapped again.
			buttons [no].button.SendMessage ("ButtonPress");
			if(SendMessageOnButtonTapped) {
				objSendMessageOnButtonTapped.SendMessage ("ButtonPress", no);
			}
			// Dropping the oldest entry makes the buffer a sliding window: with ans {2,0,1}, taps
			// 1,2,0,1 leave 2,0,1 and clear the panel on the fourth tap.
			if (ansBuffer.Count == ans.Length) {
				ansBuffer.RemoveAt (0);
			}
			ansBuffer.Add (no);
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
	
	public virtual bool CheckAnswer( )
	{
		bool r = true;
		int[] buffer = ansBuffer.ToArray (typeof(int)) as int[];
		// Until the buffer has filled to ans.Length, the lengths differ and the check fails.
		if (ans.Length == buffer.Length) {
			for (var i = 0; i < ans.Length; i++) {
				if (ans [i] != buffer [i]) {
					r = false;
					break;
				}
			}
		} else {
			r = false;
		}
		return r;
	}
	
	public virtual void Clear()
	{
		if( clsRequirement.IsSatisfy( preRequestment ) ){
			SoundManager.PlaySound (soundOK);
			isCleared = 1;
			SaveData ();
			SetLampCleared ();
			if (OpenAfterClearAuto) {
				Open ();
			}
		}
	}
	
	public virtual void SetLampCleared()
	{
		if (lampOK) {
			lampOK.SetActive (true);
		}
		if (lampNG) {
			lampNG.SetActive (false);
		}
	}
	
	public virtual void SetLampNotCleared()
	{
		if (lampOK) {
			lampOK.SetActive (false);
		}
		if (lampNG) {
			lampNG.SetActive (true);
		}
	}
}
