/*
 * When enabled, shows the frame of the first entry whose requirements are met or whose requirement
 * array is empty, then hides this object's parent. If no entry matches, no frame is shown.
 */
using UnityEngine;

[System.Serializable]
public class FrameSelectorData {
    public clsRequirement[] requirement;
    public GameObject frame;
}

public class FrameSelector : MonoBehaviour {
    [SerializeField] FrameSelectorData[] reqs;

    void OnEnable() {
        int i=0;
        for (; i < reqs.Length; i++ ) {
            if (reqs[i].requirement.Length > 0) {
                if (clsRequirement.IsSatisfy( reqs[i].requirement )) {
                    reqs[i].frame.SetActive(true);
                    break;
                }
            } else {
                reqs[i].frame.SetActive(true);
                break;
            }
        }
        transform.parent.gameObject.SetActive(false);
    }

}
