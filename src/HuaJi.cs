/*
 * Slides Eye back and forth along x between its starting position and EyeLastPos, and can fade it
 * out; Awake enables the renderer that matches the parent and game mode first.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HuaJi : MonoBehaviour
{
    public GameObject Eye;
    public GameObject EyeLastPos;

    private Vector3 initPos;

    private void Awake()
    {

        if (transform.parent.name == "UI_GameView")
        {
            if (GameManager.Instance.GameMode == "Normal" || GameManager.Instance.GameMode == "Story")
            {
                Eye.GetComponent<SpriteRenderer>().enabled = true;
            }
            else
            {
                Eye.GetComponent<Image>().enabled = true;
            }

        }
        // Captured once in Awake, so every return slide goes to where Eye sat then, even if the
        // coroutine restarts mid-slide.
        initPos = Eye.transform.localPosition;
    }
    private void OnEnable()
    {
        StartCoroutine(HuaJiEffect());
    }
    IEnumerator HuaJiEffect()
    {
        while (true)
        {
            // One cycle lasts 3.5 s: a 1 s slide and 1 s hold, then a 0.6 s return and 0.9 s hold.
            // EyeLastPos is read on each pass, so moving it changes the target.
            Eye.transform.DOLocalMoveX(EyeLastPos.transform.localPosition.x, 1);
            yield return new WaitForSeconds(2f);
            Eye.transform.DOLocalMoveX(initPos.x, 0.6f);
            yield return new WaitForSeconds(1.5f);
        }
    }

    public void ChangeImageColor(float time)
    {
        Eye.GetComponent<Image>().DOFade(0, time);
    }
    public void ChangeSpiteColor(float time)
    {
        Eye.GetComponent<SpriteRenderer>().DOFade(0, time);
    }
}
