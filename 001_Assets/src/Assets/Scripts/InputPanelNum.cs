/*
 * Runs a code-entry puzzle. Digit buttons send their value strings to ButtonTapped, which fills
 * the TextMesh slots from left to right, and an "ok" value compares the joined text with ans. A
 * wrong code plays soundNG and clears the entry; a right one marks the panel cleared. Only the
 * cleared flag is saved in Settings.data, so typed digits are lost whenever the panel is
 * re-enabled.
 */
using UnityEngine;

[System.Serializable]
public class InputPanelNum : MonoBehaviour
{
	[SerializeField] string _name;
	[SerializeField] string ans;
	[SerializeField] TextMesh[] _text;
	
	[SerializeField] bool OpenAfterClear;
	
	[SerializeField] GameObject lampOK;
	[SerializeField] GameObject lampNG;
	[SerializeField] GameObject nextFrame;
	
	int idx;
	int isCleared = 0;
	
	[SerializeField] AudioSource soundSwitch;
	[SerializeField] AudioSource soundNG;
	[SerializeField] AudioSource soundOK;
	[SerializeField] AudioSource soundOpen;
	
	public virtual void Awake()
	{
	}
	
	public virtual void OnEnable()
	{
		isCleared = Settings.data [_name + "_isCleared"];
		
		ResetText ();
		
		if (isCleared != 0) {
			// A cleared panel shows the answer one character per slot, so ans needs at least as
			// many characters as there are slots.
			for (var i = 0; i < _text.Length; i++) {
				_text [i].text = ans.Substring (i, 1);
			}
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
	
	public virtual void ResetText()
	{
		idx = 0;
		for (var i = 0; i < _text.Length; i++) {
			_text [i].text = "";
		}
	}
	
	public virtual void SetClearedText()
	{
		// Writes "O" and "K" into the last two slots, which needs at least two slots.
		_text [_text.Length - 2].text = "O";
		_text [_text.Length - 1].text = "K";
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
	
	public virtual void ButtonTapped(string v)
	{
		if (isCleared == 0) {
			if (v == "ok") {
				if (CheckAnswer ()) {
					Clear ();
				} else {
					PlaySound (soundNG);
					ResetText ();
				}
			} else if (idx < _text.Length) {
				PlaySound (soundSwitch);
				_text [idx].text = v + "";
				idx++;
			}
		} else {
			Open ();
		}
	}
	
	public virtual void Open()
	{
		if (OpenAfterClear) {
			if (isCleared == 1) {
				transform.parent.gameObject.SetActive (false);
				PlaySound (soundOpen);
				nextFrame.SetActive (true);
			}
		}
	}
	
	public virtual bool CheckAnswer()
	{
		bool r = true;
		string str = "";
		for (int i = 0; i < _text.Length; i++) {
			// Empty slots add nothing: with ans "314", entering 3 and 1 gives "31", which fails.
			str += _text [i].text;
		}
		return str == ans ? true : false;
	}
	
	public virtual void Clear()
	{
		PlaySound (soundOK);
		isCleared = 1;
		SetLampCleared ();
		
		SaveData ();
	}
	
	public virtual void PlaySound(AudioSource s)
	{
		if (s) {
			s.Play ();
		}
	}
}
