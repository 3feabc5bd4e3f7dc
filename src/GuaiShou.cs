/*
 * Drives the YanJing child of a face: Awake enables either its SpriteRenderer or its Image, a
 * coroutine restarted on each enable keeps tweening it to random local positions, and the two fade
 * methods take its alpha to zero.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GuaiShou : MonoBehaviour
{
    public GameObject YanJing;

    private void Awake()
    {
        // Nothing is enabled unless the parent is named UI_GameView; Normal and Story use the
        // SpriteRenderer, every other mode the Image.
        if (transform.parent.name == "UI_GameView")
        {
            if (GameManager.Instance.GameMode=="Normal"|| GameManager.Instance.GameMode == "Story")
            {
                YanJing.GetComponent<SpriteRenderer>().enabled = true;
            }
            else
            {
                YanJing.GetComponent<Image>().enabled = true;
            }
           
        }
    }
    private void OnEnable()
    {
        StartCoroutine(YanJingEffect());
    }
    IEnumerator YanJingEffect()
    {
        while (true)
        {
            // Each pass picks x between -40.1 and 19 and y between 0 and 35; the 0.8 s tweens
            // leave 0.5 s at rest before the 1.3 s wait ends.
            float px = Random.Range(-40.1f, 19f);
            float py = Random.Range(0f, 35f);

            YanJing.transform.DOLocalMoveX(px, 0.8f);
            YanJing.transform.DOLocalMoveY(py, 0.8f);
            yield return new WaitForSeconds(1.3f);
        }
    }

    public void ChangeImageColor(float time)
    {
        YanJing.GetComponent<Image>().DOFade(0, time);
    }
    public void ChangeSpiteColor(float time)
    {
        YanJing.GetComponent<SpriteRenderer>().DOFade(0, time);
    }
}
