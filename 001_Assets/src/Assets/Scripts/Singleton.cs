/*
 * Keeps the first instance alive across scene loads and destroys later copies. Start logs once per
 * run through the static isInit. A caller must start LoadLevelWithDelay as a coroutine; it loads
 * the named scene after 0.2 seconds.
 */
using UnityEngine;
using System.Collections;

public class Singleton : MonoBehaviour {
    [System.NonSerialized]
    public static GameObject instance;
    [System.NonSerialized]
    public static bool isInit;
    [System.NonSerialized]
    public static bool isEnableGameCenter;
    public virtual void Awake () {
        if (instance == null) {
            instance = this.gameObject;
            DontDestroyOnLoad(gameObject);
        } else {
            Destroy(this.gameObject);
        }
    }
    public virtual void Start () {
        if (!isInit) {
            Debug.Log("Singleton START.");
            isInit = true;
        }
    }
    public static IEnumerator LoadLevelWithDelay( string lvname ) {
        yield return new WaitForSeconds(0.2f);
        Application.LoadLevel(lvname);
    }
}
