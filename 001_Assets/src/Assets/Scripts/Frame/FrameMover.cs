/*
 * On click, plays the optional move sound, hides the parent frame and shows nextFrame. If parent
 * is not set, it defaults to this object's transform parent.
 */
using UnityEngine;

public class FrameMover : MonoBehaviour {

    public GameObject nextFrame;
    [SerializeField] AudioSource soundMove;
    [HideInInspector] public GameObject parent;

	void Awake () {
	    if (!parent) parent = transform.parent.gameObject;
	}
	
        void OnMouseUp() {
            SoundManager.PlaySound(soundMove);
            parent.SetActive(false);
            nextFrame.SetActive (true);
        }
}
