/*
 * Blinks RobotRed forever by fading its alpha in and out from a coroutine started on each enable.
 * Awake sets CanImage when the parent is UI_GameView. It also chooses between a SpriteRenderer
 * (Normal/Story) and an Image. Elsewhere the fade peaks at this object's own Image alpha.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;
using UnityEngine.UI;


public class Robot : MonoBehaviour
{

    public GameObject RobotRed;

    bool CanImage;

    Color initColor;

    void Awake()
    {
        // transform.parent must exist, or this throws.
        if (transform.parent.name == "UI_GameView")
        {
            if (MonoSingleton<GameManager>.Instance.GameMode == "Normal" || MonoSingleton<GameManager>.Instance.GameMode == "Story")
            {
                // Alpha starts at 0 and the renderer is enabled, so the first fade rises from
                // transparent.
                RobotRed.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                RobotRed.GetComponent<SpriteRenderer>().enabled = true;
            }
            else
            {
                RobotRed.GetComponent<Image>().color = new Color(1, 1, 1, 0);
                RobotRed.GetComponent<Image>().enabled = true;
            }
            CanImage = true;
        }

        // This object must carry an Image, in every mode.
        initColor = transform.GetComponent<Image>().color;
    }

    void OnEnable()
    {
        // Deactivating the GameObject stops its coroutines, so each activation runs one fresh
        // loop.
        StartCoroutine(RobotEffect());
    }

    // 闪烁的协成
    IEnumerator RobotEffect()
    {

        while (true)
        {
            // One cycle takes 0.5 s + 1.5 s fade in + 1.5 s fade out, which is 3.5 s.
            yield return new WaitForSeconds(0.5f);

            if (CanImage)
            {
                // GameMode is reread every cycle, so the tweened component can change mid-run.
                if (MonoSingleton<GameManager>.Instance.GameMode == "Normal" || MonoSingleton<GameManager>.Instance.GameMode == "Story")
                {
                    RobotRed.GetComponent<SpriteRenderer>().DOColor(Color.white, 1.5f);
                    yield return new WaitForSeconds(1.5f);
                    RobotRed.GetComponent<SpriteRenderer>().DOColor(new Color(1, 1, 1, 0), 1.5f);
                    yield return new WaitForSeconds(1.5f);
                }
                else
                {
                    RobotRed.GetComponent<Image>().DOFade(1, 1.5f);
                    yield return new WaitForSeconds(1.5f);
                    RobotRed.GetComponent<Image>().DOFade(0, 1.5f);
                    yield return new WaitForSeconds(1.5f);
                }

            }
            else
            {
                // Refreshing initColor makes the fade peak follow later changes to this object's
                // Image alpha.
                if (initColor != transform.GetComponent<Image>().color)
                {
                    initColor = transform.GetComponent<Image>().color;
                }
                RobotRed.GetComponent<Image>().DOFade(initColor.a, 1.5f);
                yield return new WaitForSeconds(1.5f);
                RobotRed.GetComponent<Image>().DOFade(0, 1.5f);
                yield return new WaitForSeconds(1.5f);
            }
        }
    }

    // 如果球在移动，则不提示
    public void ChangeImageColor(float time)
    {
        // The time argument is ignored. RobotRed is only deactivated, and the blink loop on this
        // object keeps running.
        if (RobotRed.activeSelf)
        {
            RobotRed.SetActive(false);
        }
    }
}
