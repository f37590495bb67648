/*
 * Shows progress-based hints behind a rewarded ad. Awake builds an ordered list of hints, each
 * tied to a Settings value. ShowHint picks the first hint whose condition matches and keeps its id
 * and watched-flag key in keyData and strKey. An unwatched hint first asks to watch an ad, or
 * shows the no-network box when offline, while a watched hint opens at once. ShowResult, called
 * after the ad, marks the hint watched. The chosen hint's pages are then shown one frame at a time
 * through frameidx and framenum.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class HintManager : MonoBehaviour
{
	[SerializeField]
	private GameObject pHint; //ヒントのリスト

	[SerializeField]
	private GameObject AdMessageBox; //広告を見ますか

	[SerializeField]
	private GameObject NoNetwork; //ネットワークに接続できません

	[SerializeField]
	private GameObject HintDetail; //リストから選択したヒントの中身

	[SerializeField]
	private GameObject Hints; //ヒントの本体

	/// <summary>
	/// Kept in Awake's order; GetKeyData scans it front to back, so order sets which hint wins.
	/// </summary>
	private List<clsHintData> HintDatas;

	/// <summary>
	/// The hint chosen by the last _ShowHint; ShowHintDetail and ShowResult both depend on it.
	/// </summary>
	private clsHintData keyData;

	/// <summary>
	/// PlayerPrefs key for the watched flag, keyData.id plus "_isWatched", e.g. "hint2_isWatched".
	/// </summary>
	private string strKey;

	private GameObject hint;

	/// <summary>
	/// 1-based index of the frame being shown; it is compared with framenum to choose next or
	/// close.
	/// </summary>
	private int frameidx;

	private int framenum;

	[SerializeField]
	private GameObject taptonext; //次のページへを表示

	[SerializeField]
	private GameObject taptoclose; //閉じるを表示

	[SerializeField]
	private GameObject objWhiteOut; //ホワイトアウト中かどうか

	public virtual void Awake()
	{
		Debug.Log("HintManager Start.");
		gameObject.SetActive(true); //スクリプトを実行できるようにアクティブに
		HideAll(); //すべての子を隠す
		// Each entry is an id, a Settings.data key and the value that selects it. For example, if
		// Maho_isCleared is 1 and Can_isCleared is 0, hint2 is the first match.
		HintDatas = new List<clsHintData>();
		HintDatas.Add(new clsHintData("hint1", "Maho_isCleared", 0));
		HintDatas.Add(new clsHintData("hint2", "Can_isCleared", 0));
		HintDatas.Add(new clsHintData("hint3", "SmallSafe_isCleared", 0));
		HintDatas.Add(new clsHintData("hint4", "isvBoard1", 1));
		HintDatas.Add(new clsHintData("hint5", "isvBoard2", 1));
		HintDatas.Add(new clsHintData("hint6", "isvBoard3", 1));
		HintDatas.Add(new clsHintData("hint7", "isvBoard4", 1));
		HintDatas.Add(new clsHintData("hint8", "Board_isCleared", 0));
		HintDatas.Add(new clsHintData("hint9", "isvKeyD1", 1));
		HintDatas.Add(new clsHintData("hint10", "D1_isUnlocked", 0));
		HintDatas.Add(new clsHintData("hint11", "isvKeyReizoU", 1));
		HintDatas.Add(new clsHintData("hint12", "ReizoU_isUnlocked", 0));
		HintDatas.Add(new clsHintData("hint13", "ReizoU_isCleared", 0));
		HintDatas.Add(new clsHintData("hint14", "isvLamp", 1));
		HintDatas.Add(new clsHintData("hint15", "issLamp", 0));
		HintDatas.Add(new clsHintData("hint16", "isOnLamp", 0));
		HintDatas.Add(new clsHintData("hint17", "ReizoU2_isCleared", 0));
		HintDatas.Add(new clsHintData("hint18", "isvKeyD3", 1));
		HintDatas.Add(new clsHintData("hint19", "D3_isUnlocked", 0));
		HintDatas.Add(new clsHintData("hint20", "Bin_isCleared", 0));
		HintDatas.Add(new clsHintData("hint21", "isvScrewDriver", 1));
		HintDatas.Add(new clsHintData("hint22", "Shassis_isDetached", 0));
		HintDatas.Add(new clsHintData("hint23", "isvBattery", 1));
		HintDatas.Add(new clsHintData("hint24", "issBattery", 0));
		HintDatas.Add(new clsHintData("hint25", "CarSwitch_isPushed", 0));
		HintDatas.Add(new clsHintData("hint26", "Kiban_isCleared", 0));
		HintDatas.Add(new clsHintData("hint27", "Kiban_isDetached", 0));
		HintDatas.Add(new clsHintData("hint28", "isvKeyDoor", 1));
		HintDatas.Add(new clsHintData("hint29", "Door_isUnlocked", 0));
		HintDatas.Add(new clsHintData("hint30", "Woodbox1_isCleared", 0));
		HintDatas.Add(new clsHintData("hint31", "isvCard", 1));
		HintDatas.Add(new clsHintData("hint32", "issCard", 0));
		HintDatas.Add(new clsHintData("hint33", "Safe_isCleared", 0));
		HintDatas.Add(new clsHintData("hint34", "isvGun", 1));
		HintDatas.Add(new clsHintData("hint35", "issGun", 0));
		HintDatas.Add(new clsHintData("hint36", "isvKeyD2", 1));
		HintDatas.Add(new clsHintData("hint37", "D2_isUnlocked", 0));
		HintDatas.Add(new clsHintData("hint38", "isvKeyReizoD", 1));
		HintDatas.Add(new clsHintData("hint39", "ReizoD_isUnlocked", 0));
		HintDatas.Add(new clsHintData("hint40", "isvMemo1", 1));
		HintDatas.Add(new clsHintData("hint41", "ReizoD_isCleared", 0));
		HintDatas.Add(new clsHintData("hint42", "isvBaar", 1));
		HintDatas.Add(new clsHintData("hint43", "Nail_isAllDetached", 0));
		HintDatas.Add(new clsHintData("hint44", "PicPic_isCleared", 0));
		HintDatas.Add(new clsHintData("hint45", "ReizoDHacchi_isOpened", 0));
		HintDatas.Add(new clsHintData("hint46", "Woodbox2_isCleared", 0));
		HintDatas.Add(new clsHintData("hint47", "isvEye1", 1));
		HintDatas.Add(new clsHintData("hint48", "Flag_isCleared", 0));
		HintDatas.Add(new clsHintData("hint49", "isvEye2", 1));
		HintDatas.Add(new clsHintData("hint50", "Moai_isCleared", 0));
		HintDatas.Add(new clsHintData("hint51", "isvKeyLast", 1));
		HintDatas.Add(new clsHintData("hint52", "Last_isUnlocked", 0));
		HintDatas.Add(new clsHintData("hint53", "isvMemo2", 1));
		HintDatas.Add(new clsHintData("hint54", "Hacchi_isCleared", 0));
		HintDatas.Add(new clsHintData("hint55", "Hacchi_isCleared", 1));
	}

	public virtual void ShowHint()
	{
		// Opens only when the panel is not already shown and no whiteout is in progress.
		if (!pHint.activeInHierarchy && !objWhiteOut.activeInHierarchy)
		{
			SoundManager.PlaySound("ItemSelect");
			_ShowHint();
		}
	}

	private void _ShowHint()
	{
		ItemManager.CloseDetail();
		keyData = GetKeyData();
		strKey = keyData.id + "_isWatched";
		Debug.Log(strKey);
		// "hint999" means no entry matched, so nothing opens.
		if (!(keyData.id == "hint999"))
		{
			pHint.SetActive(true);
			// A hint already watched opens even offline; the network matters only before the ad.
			if (Application.internetReachability == NetworkReachability.NotReachable)
			{
				if (PlayerPrefs.GetInt(strKey, 0) == 0)
				{
					ShowNoNetwork();
				}
				else
				{
					ShowHintDetail();
				}
			}
			else if (PlayerPrefs.GetInt(strKey, 0) == 0)
			{
				ShowAdMessageBox();
			}
			else
			{
				ShowHintDetail();
			}
		}
	}

	private clsHintData GetKeyData()
	{
		// Returned as is when no entry matches, with an empty key and value 0.
		clsHintData result = new clsHintData("hint999", string.Empty, 0);
		for (int i = 0; i < HintDatas.Count; i++)
		{
			Debug.Log(HintDatas[i].key + "=" + Settings.data[HintDatas[i].key]);
			// The first entry whose stored value equals v wins; later entries are never checked.
			if (Settings.data[HintDatas[i].key] == HintDatas[i].v)
			{
				result = HintDatas[i];
				break;
			}
		}
		return result;
	}

	public virtual void PushYES()
	{
		// pHint stays active behind the ad, so ShowResult can open the detail in the same panel.
		ShowAd();
		HideAdMessageBox();
	}

	public virtual void PushNO()
	{
		SoundManager.PlaySound("ItemSelect");
		CloseHint();
	}

	public virtual void PushClose()
	{
		SoundManager.PlaySound("Arrow");
		CloseHint();
	}

	public virtual void CloseHint()
	{
		HideAll();
	}

	private void HideAll()
	{
		// Also runs from Awake, before HintDatas exists; it only touches the serialized objects.
		pHint.SetActive(false);
		HideAdMessageBox();
		HideHintDetail();
		HideNoNetwork();
	}

	private void ShowAdMessageBox()
	{
		AdMessageBox.SetActive(true);
	}

	private void HideAdMessageBox()
	{
		AdMessageBox.SetActive(false);
	}

	private void ShowNoNetwork()
	{
		NoNetwork.SetActive(true);
	}

	private void HideNoNetwork()
	{
		NoNetwork.SetActive(false);
	}

	public virtual void ShowHintDetail()
	{
		HintDetail.SetActive(true);
		// Every hint is hidden first so that only the chosen one stays visible.
		for (int i = 0; i < Hints.transform.childCount; i++)
		{
			Hints.transform.GetChild(i).gameObject.SetActive(false);
		}
		// A child under Hints must be named exactly like the hint id, or Find returns null and
		// .gameObject throws.
		hint = Hints.transform.Find(keyData.id).gameObject;
		hint.SetActive(true);
		frameidx = 1;
		// framenum counts all children, so each child should be a frame named frame1 to frameN.
		// With three frames, index 3 shows tap-to-close.
		framenum = hint.transform.childCount;
		ShowFrame();
	}

	private void HideHintDetail()
	{
		HintDetail.SetActive(false);
		for (int i = 0; i < Hints.transform.childCount; i++)
		{
			Hints.transform.GetChild(i).gameObject.SetActive(false);
		}
	}

	private void ShowFrame()
	{
		foreach (Transform transform in hint.transform)
		{
			// Only the child named "frame" plus the index is shown, e.g. "frame2" when frameidx is
			// 2.
			if (transform.gameObject.name == "frame" + frameidx)
			{
				transform.gameObject.SetActive(true);
			}
			else
			{
				transform.gameObject.SetActive(false);
			}
			// A child not named frame... is logged as an error but still hidden.
			if (!transform.gameObject.name.StartsWith("frame", StringComparison.Ordinal))
			{
				Debug.LogError("Hint frame index error.000");
			}
		}
		// The last frame swaps tap-to-next for tap-to-close.
		if (frameidx == framenum)
		{
			taptonext.SetActive(false);
			taptoclose.SetActive(true);
		}
		else
		{
			taptonext.SetActive(true);
			taptoclose.SetActive(false);
		}
	}

	public virtual void ShowNextFrame()
	{
		SoundManager.PlaySound("Arrow");
		frameidx++;
		// Going past the last frame only logs an error; ShowFrame still runs with the index past
		// the end.
		if (frameidx > framenum)
		{
			Debug.LogError("Hint frame index error.001");
		}
		ShowFrame();
	}

	public virtual void ShowAd()
	{
		// SendMessage is routed by name, so scene objects named AdManager and AdManagerReward must
		// exist.
		GameObject.Find("AdManager").SendMessage("SetSkipInterstatial2", true);
		GameObject.Find("AdManagerReward").SendMessage("ShowAd");
	}

	public virtual void ShowResult(string result)
	{
		// The ad side calls this with a result string; strKey still holds the key from the last
		// _ShowHint. Unknown strings do nothing.
		switch (result)
		{
		case "Finished":
			Debug.Log("Video completed. Offer a reward to the player.");
			// The watched flag makes later ShowHint calls skip the ad prompt for this hint.
			PlayerPrefs.SetInt(strKey, 1);
			ShowHintDetail();
			Settings.Save();
			break;
		case "Skipped":
			Debug.Log("Video was skipped.");
			CloseHint();
			break;
		case "Failed":
			Debug.Log("Video failed to show.");
			// On failure an interstitial is requested, and the hint is still unlocked the same way
			// as a finished video.
			GameObject.Find("AdManager").SendMessage("ShowInterstitial");
			PlayerPrefs.SetInt(strKey, 1);
			ShowHintDetail();
			Settings.Save();
			break;
		}
	}

	public virtual void Main()
	{
	}
}
