/*
 * Shows a pressed sprite on click. After 0.1 seconds it resets the button, plays the move sound
 * and switches from the parent frame to nextFrame.
 */
using UnityEngine;
using System.Collections;

public class FrameMover_WithPushSprite : MonoBehaviour {

    public GameObject nextFrame;
    [SerializeField] AudioSource soundMove;
    [HideInInspector] public GameObject parent;
    [SerializeField] GameObject spriteON;

    bool isPress;

	void Awake () {
	    if (!parent) parent = transform.parent.gameObject;
	}

	void OnEnable () {
	    InitButton();
	}

    public virtual void InitButton() {
        spriteON.SetActive(false);
        isPress = false;
    }

	void OnMouseUp () {
	    // isPress ignores further clicks during the delay. OnEnable clears it, so a revisited
	    // frame starts unpressed.
	    if (!isPress) ButtonPress();
	}
	public virtual void ButtonPress() {
        isPress = true;
        spriteON.SetActive(true);
        StartCoroutine("ButtonUp");
    }

    IEnumerator ButtonUp() {
        yield return new WaitForSeconds(0.1f);
        InitButton();
        SoundManager.PlaySound(soundMove);
        parent.SetActive(false);
        nextFrame.SetActive (true);
    }

}
