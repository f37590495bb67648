/*
 * Spinning loading indicator: hidden at Start, it turns img by -1 degree about z each frame while
 * active, and TimerStart, run as a coroutine, hides it after one second.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public partial class GUIAdLoading : MonoBehaviour
{
    [SerializeField]
    GameObject img;

    // オブジェクトの開始時に呼ばれる処理
    public virtual void Start()
    {
        // アクティブを切る
        this.gameObject.SetActive(false);
    }

    // フレームの更新ごとに呼ばれる処理
    public virtual void Update()
    {
        // 回転させる
        img.transform.Rotate(0, 0, -1);
    }

    // コルーチンを使った時間差での非アクティブ化
    public virtual IEnumerator TimerStart()
    {
        // Uses scaled time, so a timeScale of zero stalls the hide.
        yield return new WaitForSeconds(1);
        // アクティブを切る
        this.gameObject.SetActive(false);
    }
}
