/*
 * Animates a two-hand clock. Each time it is enabled, the hands reset to a fixed pose and a
 * coroutine steps the second hand through quarter turns, moving the minute hand a quarter turn
 * after every fourth step. Start shows the hands through SpriteRenderer or Image depending on the
 * game mode, and the two fade methods must target the component type that is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using DG.Tweening;

public class Clock : MonoBehaviour {
    public GameObject FenZhen;
    public GameObject MiaoZhen;
    void Start () {
        // Only under "UI_GameView": "Normal" and "Story" modes switch on the SpriteRenderers;
        // other modes switch on the Images.
        if (transform.parent.name == "UI_GameView")
        {
            if (GameManager.Instance.GameMode == "Normal"|| GameManager.Instance.GameMode == "Story")
            {
                FenZhen.GetComponent<SpriteRenderer>().enabled = true;
                MiaoZhen.GetComponent<SpriteRenderer>().enabled = true;
            }
            else
            {
                FenZhen.GetComponent<Image>().enabled = true;
                MiaoZhen.GetComponent<Image>().enabled = true;
            }
        }
    }

    private void OnEnable()
    {
        // The reset runs on every enable, and the coroutine is restarted because deactivating the
        // GameObject stops its coroutines.
        FenZhen.transform.eulerAngles = Vector3.zero;
        MiaoZhen.transform.eulerAngles = Vector3.zero + new Vector3(0, 0, 90);
        StartCoroutine(ClockEffect());
    }


    /// <summary>
    /// 钟表的动画，每隔0.7秒秒针转动90度，秒针每转4次分针转动90度
    /// </summary>
    IEnumerator ClockEffect()
    {
        Vector3 ro = new Vector3(0, 0, -90);
        while (true)
        {
            for (int i = 0; i < 4; i++)
            {
                // The target is the current angle minus 90. The 0.6 s tween ends before the 0.7 s
                // wait does, so each step starts from a settled angle.
                MiaoZhen.transform.DORotate(MiaoZhen.transform.eulerAngles + ro, 0.6f);
                yield return new WaitForSeconds(0.7f);
            }
            FenZhenRotate();
        }
    }


    void FenZhenRotate()
    {
        Vector3 ro =  new Vector3(0, 0, -90);
        // OutBack overshoots slightly past the target before settling.
        FenZhen.transform.DORotate(FenZhen.transform.eulerAngles + ro, 0.5f).SetEase(Ease.OutBack);
    }
    /// <summary>
    /// 变色效果
    /// </summary>
    public void ChangeImageColor(float time)
    {
        FenZhen.GetComponent<Image>().DOFade(0, time);
        MiaoZhen.GetComponent<Image>().DOFade(0, time);
    }

    public void ChangeSpiteColor(float time)
    {
        FenZhen.GetComponent<SpriteRenderer>().DOFade(0, time);
        MiaoZhen.GetComponent<SpriteRenderer>().DOFade(0, time);
    }
}
