/*
 * When enabled, shows the first listed frame whose requirements are met, or whose requirement
 * array is null, then hides this object's parent. If no entry qualifies, no frame is shown.
 */
using UnityEngine;

[System.Serializable]
class clsFrames {
    public GameObject frame;
    public clsRequirement[] requirement;
}

public class FrameMoverAuto : MonoBehaviour {
    [SerializeField] clsFrames[] frames;

    void OnEnable() {
        for (int i = 0; i < frames.Length; i++) {
            if (frames[i].requirement != null) {
                if (clsRequirement.IsSatisfy( frames[i].requirement )) {
                    frames[i].frame.SetActive(true);
                    break;
                } 
            } else {
                frames[i].frame.SetActive(true);
                break;
            }
        }
        gameObject.transform.parent.gameObject.SetActive(false);
    }
}
