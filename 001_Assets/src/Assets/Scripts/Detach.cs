/*
 * On click, plays the move sound and swaps the parent frame for nextFrame. It then sets the named
 * flag in Settings.data to 1 and saves it.
 */
using UnityEngine;

public class Detach : MonoBehaviour {

    public GameObject nextFrame;
    [SerializeField] AudioSource soundMove;
    [HideInInspector] public GameObject parent;

    [SerializeField] string variable;

	void Awake () {
	    if (!parent) parent = transform.parent.gameObject;
	}
	
	void OnMouseUp() {
        SoundManager.PlaySound(soundMove);
        parent.SetActive(false);
        nextFrame.SetActive (true);
        Settings.data[variable] = 1;
        Settings.Save();
	}
}
