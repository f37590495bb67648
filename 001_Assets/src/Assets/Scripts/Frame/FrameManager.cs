/*
 * Restores the last viewed frame at startup. Each direct child is a group of frames: every frame
 * is hidden, and then only frames whose name matches the saved "CurrentFrame" value (default "N")
 * are shown again.
 */
using UnityEngine;

public class FrameManager : MonoBehaviour {

    // 当初、各ゲームオブジェクトを登録するつもりだったが、ゲームオブジェクトは実行前にリンクがなくなるようで登録不可。GameObjectの名前で方法を変更。
    public GameObject[] frames;
    public GameObject[] _frames;

    void Start() {
        string nm = PlayerPrefs.GetString("CurrentFrame", "N");
        Debug.Log("START VIEW : " + nm );
        
        _frames = new GameObject[transform.childCount];
        int i;
        for (i = 0; i < transform.childCount; i++) {
            _frames[i] = transform.GetChild(i).gameObject;
        }
        
        // 一先ずすべて消す
        foreach(GameObject go in _frames) {
            Transform childTrans = go.transform;

            for (i = 0; i < childTrans.childCount; i++) {
                childTrans.GetChild(i).gameObject.SetActive(false);
            }
        }
        
        foreach(GameObject go in _frames) {
            Transform childTrans = go.transform;
            for (i = 0; i < childTrans.childCount; i++) {
                // The name test is on the group, not the frame, so every frame in a group named
                // "ed" is left without SaveCurrentFrame.
                if (childTrans.gameObject.name != "ed") {
                    childTrans.GetChild(i).gameObject.AddComponent( typeof(SaveCurrentFrame) );
                }
                
                // If several groups hold a frame with the matching name, all of them are shown.
                if (childTrans.GetChild(i).gameObject.name == nm) {
                    childTrans.GetChild(i).gameObject.SetActive(true);
                }
            }
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
