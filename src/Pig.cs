/*
 * Animates a face made of MeiMao, BiZi and ZuiBa in a two-second loop and can fade all three out;
 * Awake records MeiMao's start and target positions, sets BiZi's rest scale and enables the
 * renderer type that matches the parent and game mode.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Pig : MonoBehaviour
{
    public GameObject MeiMao;
    public GameObject BiZi;
    public GameObject ZuiBa;

    private Vector3 MeimaoVec;
    private Vector3 MeiMaoLastPos;
    public GameObject MeiMaoLastPosObj;
    private void Awake()
    {
        MeimaoVec = MeiMao.transform.localPosition;
        // Only the local position of MeiMaoLastPosObj at Awake is used, so moving that object
        // later does not change the tween.
        MeiMaoLastPos = MeiMaoLastPosObj.transform.localPosition;
        // Same scale the second half of the loop returns BiZi to, so the first grow tween starts
        // from the rest size.
        BiZi.transform.localScale = new Vector3(0.8f, 0.9f);

        if (transform.parent.name == "UI_GameView")
        {
            if (GameManager.Instance.GameMode == "Normal" || GameManager.Instance.GameMode == "Story")
            {
                MeiMao.GetComponent<SpriteRenderer>().enabled = true;
                BiZi.GetComponent<SpriteRenderer>().enabled = true;
                ZuiBa.GetComponent<SpriteRenderer>().enabled = true;
            }
            else
            {
                MeiMao.GetComponent<Image>().enabled = true;
                BiZi.GetComponent<Image>().enabled = true;
                ZuiBa.GetComponent<Image>().enabled = true;
            }

        }
    }

    private void OnEnable()
    {
        StartCoroutine(MeiMaoEffect());
    }
    IEnumerator MeiMaoEffect()
    {
        while (true)
        {
            // First second: MeiMao rises to the target y over 1 s, BiZi grows to full scale over
            // the whole second, and ZuiBa swells to 1.3 in 0.6 s with an OutCubic ease.
            MeiMao.transform.DOLocalMoveY(MeiMaoLastPos.y, 1);
            BiZi.transform.DOScale(Vector3.one, 1);
            ZuiBa.transform.DOScale(new Vector3(1.3f, 1.3f), 0.6f).SetEase(Ease.OutCubic);
            yield return new WaitForSeconds(1f);
            
            // Second second undoes it at different speeds: MeiMao returns in 0.6 s, ZuiBa in 0.4
            // s, while BiZi's 1 s shrink ends just as the loop restarts.
            MeiMao.transform.DOLocalMoveY(MeimaoVec.y, 0.6f);
            BiZi.transform.DOScale(new Vector3(0.8f, 0.9f), 1);
            ZuiBa.transform.DOScale(Vector3.one,0.4f) ;
            yield return new WaitForSeconds(1f);
        }
    }

    public void ChangeImageColor(float time)
    {
        MeiMao.GetComponent<Image>().DOFade(0,time);
        BiZi.GetComponent<Image>().DOFade(0, time);
        ZuiBa.GetComponent<Image>().DOFade(0, time);
    }
    /// <summary>
    /// Fades must match the components enabled in Awake: SpriteRenderer for Normal and Story, Image
    /// otherwise.
    /// </summary>
    public void ChangeSpiteColor(float time)
    {
        MeiMao.GetComponent<SpriteRenderer>().DOFade(0, time);
        BiZi.GetComponent<SpriteRenderer>().DOFade(0, time);
        ZuiBa.GetComponent<SpriteRenderer>().DOFade(0, time);
    }
}
