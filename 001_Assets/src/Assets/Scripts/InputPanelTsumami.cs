/*
 * A rotary-knob puzzle panel: each button counts as open when its GetInitRotationRatio value is at
 * least ratioOpen, and each tap checks that count to snap all knobs on or off or to clear the
 * puzzle. Progress lives in Settings.data under keys built from _name: "_isCleared", "open" and
 * "rot" plus the button index. Awake links and indexes the buttons, then calls LoadData. OnEnable
 * restores the knobs and lamps and may clear at once, and OnDisable saves. Once cleared, a further
 * tap calls Open, which hides the parent and shows nextFrame only while OpenAfterClear is set.
 */
using UnityEngine;

[System.Serializable]
class ButtonTsumamiData
{
	public GameObject button;
	/// <summary>
	/// Filled in Awake from the button's InputPanelTsumamiButton component.
	/// </summary>
	[HideInInspector]public InputPanelTsumamiButton scr;
}

[System.Serializable]
class InputPanelTsumami : ClsAudio
{
	[SerializeField] bool debugMode;
	[SerializeField] string _name;
	
	[SerializeField] float ratioOpen = 0.8f;
		
	[SerializeField] ButtonTsumamiData[] buttons;
	
	[SerializeField] bool OpenAfterClear;
	[SerializeField] GameObject nextFrame;
		
	[SerializeField] GameObject lampOK;
	[SerializeField] GameObject lampNG;
	
	/// <summary>
	/// Holds 0 or 1, the only values this class assigns; it mirrors the "_isCleared" key.
	/// </summary>
	int isCleared = 0;

	//すべて開いたとしてスタートする
	[SerializeField] bool initFree = true;
	[SerializeField] bool OpenAfterAllTappedOff = false;

	[SerializeField] bool reScene;

    [SerializeField] bool notDeleteData = false;

    [SerializeField, Tooltip("LoadData関数が開始した瞬間にSaveDataが空いていなら開く。鍵の持ち越しが多いのでギミック的にはほぼ必要")] bool init_open_on_start;

    [HideInInspector] public GameObject parent;
    bool onAllOffReset = false;

	public virtual void LoadData()
	{
        // Unless notDeleteData is set, saved state is wiped whenever debugMode is on or reScene is
        // off. With OpenAfterClear, only the cleared flag is reset.
        if (!notDeleteData) {
			if (debugMode) {
				Settings.data [_name + "_isCleared"] = 0;
				for (var i = 0; i < buttons.Length; i++) Settings.data [_name + "rot" + i] = 0;
				Settings.data [_name + "open"] = 0;
			}
			if (!reScene) {
				Settings.data [_name + "_isCleared"] = 0;
				for (var i = 0; i < buttons.Length; i++) Settings.data [_name + "rot" + i] = 0;
				Settings.data [_name + "open"] = 0;
			}
			if (OpenAfterClear) {//鍵はボタンが持つ
				Settings.data [_name + "_isCleared"] = 0;
			}
        }

		isCleared = Settings.data [_name + "_isCleared"];
        // If the puzzle is still uncleared here, OpenAfterClear is switched off, so Open does
        // nothing until OnEnable or a later clear sets it again.
        if (init_open_on_start) {
            if (isCleared == 0) {
                OpenAfterClear = false;
            }
        }
	}

	public virtual void Awake()
	{
		parent = gameObject.transform.parent.gameObject;
		for (var i = 0; i < buttons.Length; i++) {
			// Every button object needs an InputPanelTsumamiButton. Init gives it its index before
			// LoadData runs.
			buttons [i].scr = (InputPanelTsumamiButton)buttons [i].button.GetComponent (typeof(InputPanelTsumamiButton));
			buttons [i].scr.Init (i);
		}
		LoadData ();
	}

	public virtual void Update()
	{
	}

	public virtual void OnEnable()
	{
		for (var i = 0; i < buttons.Length; i++) {
			buttons [i].scr.SetRotation ();
		}
		// If the restored knobs already meet the goal (none open in the all-off mode, all open
		// otherwise), OpenAfterClear is forced on and the panel clears without a tap.
		if (isCleared == 1) {
			SetLampCleared ();
		} else {
			SetLampNotCleared ();
			if (OpenAfterAllTappedOff) {
				if (GetOpenButtonCnt ( buttons ) == 0) {
					if( onAllOffReset ) {
						ResetData();
					}else {
						OpenAfterClear = true;
						Clear ();
					}
				}
			} else {
				if (GetOpenButtonCnt ( buttons ) == buttons.Length) {
					if( onAllOffReset ) {
						ResetData();
					}else {
						OpenAfterClear = true;
						Clear ();
					}
				}
			}

			for (var i = 0; i < buttons.Length; i++) {
				buttons [i].scr.SetCleardFlag (false);
			}
		}
	}

	public virtual void OnDisable()
	{
		SaveData ();
	}

	public virtual void SaveData()
	{
		Settings.data [_name + "_isCleared"] = isCleared;
		// After a clear, the "open" and "rot" keys keep their last saved values.
		if (isCleared == 0) { //クリアしたらつまみは保存しない
			Settings.data [_name + "open"] = GetOpenButtonCnt (buttons);
			for (var i = 0; i < buttons.Length; i++) {
				Settings.data [_name + "rot" + i] = buttons [i].scr.GetRotation ();
			}		
		}
		Settings.Save ();

	}

	public virtual void ResetData()
	{
		Settings.data [_name + "_isCleared"] = 0;
		for (var i = 0; i < buttons.Length; i++) Settings.data [_name + "rot" + i] = 0;
		Settings.data [_name + "open"] = 0;
		Settings.Save ();
	}

	public virtual void ButtonTapped()
	{
		if (isCleared == 0) {
			PlaySoundSE(0);
			int cnt = GetOpenButtonCnt (buttons);
			//全開放されたらクリア
			//半分以下だったら閉じる
			if (OpenAfterAllTappedOff) {
				if (cnt != 0) {
					for (var i = 0; i < buttons.Length; i++) {
						buttons [i].scr.SetCleardFlag (false);
						// buttons.Length / 2 uses integer division. With 5 buttons it is 2, so a
						// count of 2 snaps every knob on and a count of 1 snaps them off.
						if (cnt >= buttons.Length / 2) {			
							buttons [i].scr.SetOnRotation ();
						} else {
							buttons [i].scr.SetOffRotation ();
						}
					}
					// In the all-off mode, a count below half clears the panel after all knobs are
					// snapped off.
					if (cnt < buttons.Length / 2) {
						Clear ();
					}					
				} else {
					if( onAllOffReset ) {
						ResetData();
					}else {						
						Clear ();
					}
					for (var i = 0; i < buttons.Length; i++) {
						buttons [i].scr.SetCleardFlag (false);
					}
				}
			} else {
				if (cnt != buttons.Length) {
					for (var i = 0; i < buttons.Length; i++) {
						buttons [i].scr.SetCleardFlag (false);
						if (cnt >= buttons.Length / 2) {			
							buttons [i].scr.SetOnRotation ();
						} else {
							buttons [i].scr.SetOffRotation ();
						}
					}
					// In the normal mode, a count of at least half snaps every knob on and clears
					// the panel.
					if (cnt >= buttons.Length / 2) {
						Clear ();
					}
				} else {
					if( onAllOffReset ) {
						ResetData();
					}else {
						Clear ();
					}
					for (var i = 0; i < buttons.Length; i++) {
						buttons [i].scr.SetCleardFlag (false);
					}
				}
                }
		}
		else {
			// Once cleared, every tap tries to move on to nextFrame.
			Open ();
		}
	}
	
	public virtual void Open()
	{
		if (OpenAfterClear) {
			if (isCleared == 1) {
				transform.parent.gameObject.SetActive (false);
				PlaySoundSE(2);
				nextFrame.SetActive (true);
			}
		}
	}

	public virtual int GetOpenButtonCnt(ButtonTsumamiData[] _buttons)
	{
		int cnt = 0;
		for (var i = 0; i < _buttons.Length; i++) {
			// The comparison includes the threshold: a ratio equal to ratioOpen counts as open.
			if (_buttons [i].scr.GetInitRotationRatio () >= ratioOpen) {
				cnt++;
			}
		}
		return cnt;
	}

	public virtual void Clear()
	{
		Debug.Log ("tsumami clear");
		isCleared = 1;
		
		// With initFree, clearing leaves the knobs turned to the solved position: off in the
		// all-off mode, on otherwise.
		if (initFree) {
            //鍵は開けたまま回す
            if (OpenAfterAllTappedOff) {//緊急停止等

				for (var i = 0; i < buttons.Length; i++) {				
					buttons [i].scr.SetCleardFlag (false);	
                    buttons[i].scr.SetOffRotation();
				}
			} else {

				for (var i = 0; i < buttons.Length; i++) {				
					buttons [i].scr.SetCleardFlag (false);	
                    buttons[i].scr.SetOnRotation();
				}
			}
		}
		// isCleared is already 1, so SaveData stores only the cleared flag.
		SaveData ();
		SetLampCleared ();
	}

	public virtual void SetAllOpenRotation()
	{
		for (var i = 0; i < buttons.Length; i++) {
			buttons [i].scr.SetOnRotation ();
		}
	}
	
	public virtual void SetAllCloseRotation()
	{
		for (var i = 0; i < buttons.Length; i++) {
			buttons [i].scr.SetOffRotation ();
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

}
