/*
 * Runs a bomb-defusing code panel in which each child button cycles through sprites, and the
 * chosen indices are compared with each button's ans when the stop button is pressed. Progress
 * lives in Settings.data under _name plus "_isCleared" and _name plus "_Num" plus the button
 * index. It is loaded in OnEnable and written on disable or on clear. A correct answer marks the
 * panel cleared and sends "Clear" to objBomb, while a wrong one sends "Bomb". Once the panel is
 * cleared, every input is ignored.
 */
using System;
using UnityEngine;
[Serializable]
public class InputPanelBomb : MonoBehaviour
{
	[SerializeField]
	private string _name;

	[SerializeField]
	private ButtonDataBomb[] buttons;

	[SerializeField]
	private GameObject buttonOk;

	[SerializeField]
	private GameObject lampOK;

	[SerializeField]
	private GameObject lampNG;

	private int isCleared;

	private int[] button_idx;

	[SerializeField]
	private AudioSource soundSwitch;

	[SerializeField]
	private AudioSource soundOK;

	[SerializeField]
	private GameObject objBomb;

	public InputPanelBomb()
	{
	}

	public virtual void Awake()
	{
		// Sized to match buttons, so entry i holds the sprite index shown by button i.
		this.button_idx = new int[this.buttons.Length];
		int index = 0;
		while (index < this.buttons.Length)
		{
			this.buttons[index].scr = (InputPanelBombButton)this.buttons[index].button.GetComponent(typeof(InputPanelBombButton));
			// Init gives each button its index, which the button sends back in its ButtonTapped
			// message.
			this.buttons[index].scr.Init(index);
			index++;
		}
	}

	public virtual void OnEnable()
	{
		int index = 0;
		Debug.Log("Bomb OnEnabled");
		isCleared = Settings.data[this._name + "_isCleared"];
		for (index = 0; index < this.buttons.Length; index++)
		{
			this.button_idx[index] = Settings.data[this._name + "_Num" + index];
		}
		for (index = 0; index < this.buttons.Length; index++)
		{
			this.buttons[index].scr.SetPanelIndex(this.button_idx[index]);
		}
		if (this.isCleared != 0)
		{
			SetLampCleared();
		}
		else
		{
			SetLampNotCleared();
		}
		// Resumes the bomb countdown only while the panel is unsolved and BombTimer reports it
		// paused.
		if (this.isCleared == 0)
		{
			if (((BombTimer)this.objBomb.GetComponent(typeof(BombTimer))).paused)
			{
				this.objBomb.SendMessage("StartTimer");
			}
		}
	}

	public virtual void SetLampCleared()
	{
		if (lampOK)
		{
			lampOK.SetActive(true);
		}
		if (lampNG)
		{
			lampNG.SetActive(false);
		}
	}

	public virtual void SetLampNotCleared()
	{
		if (lampOK)
		{
			lampOK.SetActive(false);
		}
		if (lampNG)
		{
			lampNG.SetActive(true);
		}
	}

	public virtual void OnDisable()
	{
		SaveData();
	}

	public virtual void SaveData()
	{
		Settings.data[this._name + "_isCleared"] = isCleared;
		for (int index = 0; index < this.buttons.Length; index++)
		{
			Settings.data[this._name + "_Num" + index] = this.button_idx[index];
		}
		Settings.Save();
	}

	public virtual void ButtonTapped(string info)
	{
		string[] args = info.Split(",".ToCharArray());
		// info has the form "index,direction"; for example, "2,up" steps button 2 to its next
		// sprite.
		int no = int.Parse(args[0]);
		string d = args[1];
		if (isCleared == 0)
		{
			SoundManager.PlaySound(this.soundSwitch);
			this.buttons[no].scr.SetNextPanel(d);
			this.button_idx[no] = this.buttons[no].scr.GetSelectedIndex();
		}
	}

	public virtual void ButtonStopTapped()
	{
		if (isCleared == 0)
		{
			SoundManager.PlaySound(this.soundSwitch);
			this.buttonOk.SendMessage("ButtonPress");
			if (CheckAnswer())
			{
				Clear();
				this.objBomb.SendMessage("Clear");
			}
			else
			{
				this.objBomb.SendMessage("Bomb");
			}
		}
	}

	public virtual bool CheckAnswer()
	{
		bool result = true;
		for (int index = 0; index < this.buttons.Length; index++)
		{
			// Stops at the first button whose index differs from its ans.
			if (this.buttons[index].ans != this.button_idx[index])
			{
				result = false;
				break;
			}
		}
		return result;
	}

	public virtual void Clear()
	{
		SoundManager.PlaySound(this.soundOK);
		isCleared = 1;
		SaveData();
		SetLampCleared();
	}
}
