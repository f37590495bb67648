/*
 * Plays sounds through static methods, using the object whose Awake ran last. It finds sound
 * effects as named children and the music on a child called "BGM".
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

    [System.NonSerialized]
    private static GameObject obj;
    [System.NonSerialized]
    private static GameObject bgm;
    
    public virtual void Awake () {
        obj = gameObject;
        bgm = obj.transform.Find("BGM").gameObject;
    }
    
    public static void PlaySound(string mySound){
        // Find returns null for an unknown name, so a missing child throws here.
        GameObject g = obj.transform.Find(mySound).gameObject;
        AudioSource au = (AudioSource)g.GetComponent(typeof(AudioSource));
        au.Play();
    }
    
    public static void StopSound(string mySound){
        GameObject g = obj.transform.Find(mySound).gameObject;
        AudioSource au = (AudioSource)g.GetComponent(typeof(AudioSource));
        au.Stop();
    }

    public static void PlaySound(AudioSource s) {
        // Null or destroyed sources are skipped, which lets callers pass optional inspector
        // fields.
        if (s) {
            s.Play();
        }
    }

    public static void PlayBGM() {
        AudioSource au = (AudioSource)bgm.GetComponent(typeof(AudioSource));
        // Music that is already playing is left alone, so repeated calls don't restart it.
        if (au.isPlaying) {
        } else {
            au.Play();
        }
    }
    
    public static void StopBGM(){
        AudioSource au = (AudioSource)bgm.GetComponent(typeof(AudioSource));
        au.Stop();
    }
}
