/*
 * On click, hides the parent frame and shows one of two target frames, chosen by whether the
 * Settings flag "<_name>_isCleared" is zero. The move sound plays only on the cleared route.
 */
using UnityEngine;

public class Door : MonoBehaviour {

    [SerializeField]
    string _name;
    string _key;
    [SerializeField]
    GameObject targetObject_NotCleared;
    [SerializeField]
    GameObject targetObject_Cleared;
    [SerializeField]
    AudioSource soundCantMove;
    [SerializeField]
    AudioSource soundMove;

	void Awake () {
	    // For example, _name "Safe" gives the key "Safe_isCleared". If the key is absent from
	    // Settings.data, the lookup in OnMouseUp throws.
	    _key = _name + "_isCleared";
	}
	
    void OnEnable () {
    }

    void OnMouseUp () {
        if (Settings.data[_key] == 0) {
            gameObject.transform.parent.gameObject.SetActive(false);
            targetObject_NotCleared.SetActive(true);
        } else {
            if (soundMove) soundMove.Play();
            gameObject.transform.parent.gameObject.SetActive(false);
            targetObject_Cleared.SetActive(true);
        }
    }
}
