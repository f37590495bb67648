/*
 * Stores bools in PlayerPrefs as the ints 1 and 0. Reading treats only 1 as true, so a stored 2
 * reads as false.
 */
using UnityEngine;
 
public class PlayerPrefsEX : MonoBehaviour {
    public static bool GetBool(string nm, bool defaultValue) { return ToBoolean( PlayerPrefs.GetInt(nm, ToInt(defaultValue)) ); }
    public static void SetBool(string nm, bool v) { PlayerPrefs.SetInt(nm, ToInt(v)); }
    public static int ToInt(bool v) { return (v ? 1 : 0); }
    public static bool ToBoolean(int v) { return (v == 1 ? true : false); }
}
