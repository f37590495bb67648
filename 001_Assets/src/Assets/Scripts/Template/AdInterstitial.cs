/*
 * Logs a message each time the app resumes, that is, when OnApplicationPause receives false.
 */
using UnityEngine;

public class AdInterstitial : MonoBehaviour {
    void Start() {
        if (Settings.isSaved) {
        }
    }

    void OnApplicationPause(bool pause) {
        if(!pause) {
            Debug.Log("OnApplicationPause!");
        }
    }
}
