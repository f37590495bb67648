/*
 * Runs a dial-style image puzzle in which each child button cycles through sprites, and the panel
 * is solved when every button's sprite index equals its configured answer. Button taps arrive at
 * ButtonTapped as "index,direction" messages. ButtonTapped advances that button and, unless
 * okButton is set, checks the answer at once; with okButton set, the check waits for Ok. Progress
 * is read from Settings.data in OnEnable and written back by SaveData on disable and on clear, so
 * Awake must have wired the button scripts first. Once the panel is cleared, taps go to Open,
 * which can swap the parent frame for nextFrame.
 */
using UnityEngine;

[System.Serializable]
public class InputPanelImage : MonoBehaviour
{
	[SerializeField] string _name;
	[SerializeField] bool okButton;
	[SerializeField] GameObject buttonOk;
	
	//ボタンの操作対象
	[SerializeField] ButtonData[] buttons;

	//クリアシーンで使用
	[SerializeField] bool OpenAfterClear;
	[SerializeField] bool OpenWithClear;
	[SerializeField] GameObject nextFrame;

	//クリアしたら
	[SerializeField] bool SendMessageWithClear;
	[SerializeField] clsSendMessageWithClear[] arrSendMessageWithClear;

	//アラームランプ
	[SerializeField] GameObject lampOK;
	[SerializeField] GameObject lampNG;

	//Save.dataにいれる
	int isCleared;
	int[] button_idx;

	//サウンド
	[SerializeField] AudioSource soundSwitch;
	[SerializeField] AudioSource soundOK;
	[SerializeField] AudioSource soundNG;
	[SerializeField] AudioSource soundOpen;

	[SerializeField] clsRequirement[] preRequestment;
	
	/// <summary>
	/// Captured in Awake from the transform's parent; deactivating it hides the whole frame that
	/// this panel sits in.
	/// </summary>
	[HideInInspector] GameObject parent;

	public virtual void Awake()
	{
		parent = gameObject.transform.parent.gameObject;
		button_idx = new int[buttons.Length];
		for (var i = 0; i < buttons.Length; i++) {
			buttons [i].scr = (InputPanelImageButton)buttons [i].button.GetComponent (typeof(InputPanelImageButton));
			// Giving each button its array index lets its tap message name which entry of
			// button_idx to update.
			buttons [i].scr.Init (i);
		}
	}
	
	public virtual void OnEnable()
	{
		// Keys are built from _name, so with _name "P" the state lives under "P_isCleared",
		// "P_Num0", "P_Num1" and so on.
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

		if (OpenWithClear) {
			if (isCleared != 0) {
				parent.SetActive (false);
				nextFrame.SetActive (true);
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
	
	public virtual void ButtonTapped(string info)
	{
		// info is "no,direction"; for example, "2,up" steps button 2 forward.
		string[] args = info.Split (","[0]);		
		int no = int.Parse (args [0]);
		string d = args [1];
		if (isCleared == 0) {
			SoundManager.PlaySound (soundSwitch);
			buttons [no].scr.SetNextPanel (d);
			// Reading the index back keeps button_idx in step with the wrap-around done inside the
			// button.
			button_idx [no] = buttons [no].scr.GetSelectedIndex ();
			if (!okButton) {
				if (CheckAnswer ()) {
					Clear ();
				}
			}
		} else {
			Open ();
		}
	}
	
	public virtual void Ok()
	{
		if (isCleared == 0) {
			buttonOk.SendMessage ("ButtonPress");
			if (CheckAnswer ()) {
				Clear ();
			} else {
				SoundManager.PlaySound (soundNG);
			}
		} else {
			Open ();
		}
	}
	
	public virtual void Open()
	{
		if (OpenAfterClear) {
			if (isCleared != 0) {
				parent.SetActive (false);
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
	
	
	public virtual void Clear()
	{
		// Nothing happens, not even a sound, unless preRequestment is satisfied, so a correct
		// answer can stay unsolved until then.
		if( clsRequirement.IsSatisfy( preRequestment ) ){
			SoundManager.PlaySound (soundOK);
			isCleared = 1;
			SaveData ();
			SetLampCleared ();
			

			if( SendMessageWithClear && arrSendMessageWithClear != null ) {
				for (var i = 0; i < arrSendMessageWithClear.Length; i++) {
					arrSendMessageWithClear [i].obj.SendMessage (arrSendMessageWithClear [i].func);
				}			
			}
			if (OpenWithClear) {
				parent.SetActive (false);
				nextFrame.SetActive (true);
			}
		}
	}
}
