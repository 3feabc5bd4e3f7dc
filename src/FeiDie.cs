/*
 * Animates a saucer graphic. Awake gathers the DianPool children into a fixed eight-slot array
 * and, under "UI_GameView", enables either SpriteRenderers or Images depending on the game mode.
 * Each enable starts a chase-light coroutine that lights one dot at a time around the ring every
 * 0.1 s. Update spins the base continuously. The fade methods dim the base, the top and every dot
 * through the component type that is in use.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using DG.Tweening;

public class FeiDie : MonoBehaviour {
    public GameObject FeiDieDi;
    public GameObject FeiDieUp;
    public GameObject DianPool;
    /// <summary>
    /// Eight slots; the coroutine wraps its indices at 7, so all eight must be filled.
    /// </summary>
    GameObject[] DianObjPool = new GameObject[8];
    private Vector3 ro = new Vector3(0, 0, -1);
    void Awake()
    {
        // Slots are filled in the order of DianPool's children, which sets the order the light
        // travels.
        for (int i = 0; i < DianPool.transform.childCount; i++)
        {
            DianObjPool[i] = DianPool.transform.GetChild(i).gameObject;
        }
        if (transform.parent.name == "UI_GameView")
        {
            if (GameManager.Instance.GameMode == "Normal" || GameManager.Instance.GameMode == "Story")
            {
                FeiDieDi.GetComponent<SpriteRenderer>().enabled = true;
                FeiDieUp.GetComponent<SpriteRenderer>().enabled = true;
                for (int i = 0; i < DianObjPool.Length; i++)
                {
                    DianObjPool[i].GetComponent<SpriteRenderer>().enabled = true;
                }
            }
            else
            {
                FeiDieDi.GetComponent<Image>().enabled = true;
                FeiDieUp.GetComponent<Image>().enabled = true;
                for (int i = 0; i < DianObjPool.Length; i++)
                {
                    DianObjPool[i].GetComponent<Image>().enabled = true;
                }
            }
        }
    }
    private void OnEnable()
    {
        StartCoroutine(FeiDieEffect());
    }

    /// <summary>
    /// 飞碟点闪烁效果
    /// </summary>
    IEnumerator FeiDieEffect() {
        // Hides every dot first, so only one is lit once the loop starts.
        for (int i = 0; i < DianObjPool.Length; i++)
        {
            if (DianObjPool[i].activeSelf)
                DianObjPool[i].SetActive(false);
        }
        int index = 0;
        int IndexTwo = 0;
        while (true) {
            // The previous dot wraps around: when index is 0 it is 7. Trace: step 0 shows dot 0
            // and hides dot 7, step 1 shows dot 1 and hides dot 0, so exactly one dot is lit.
            IndexTwo = index-1;
            if (IndexTwo == -1)
                IndexTwo = 7;
            DianObjPool[index].SetActive(true);
            DianObjPool[IndexTwo].SetActive(false);
            index += 1;
            if (index > 7)
                index = 0;
            yield return new WaitForSeconds(0.1f);
        }
    }
    private void Update()
    {
        // Turns the base 1 degree per frame, so its speed follows the frame rate.
        FeiDieDi.transform.Rotate(ro);
    }
    /// <summary>
    /// 变色效果
    /// </summary>
    public void ChangeImageColor(float time)
    {
        FeiDieDi.GetComponent<Image>().DOFade(0, time);
        FeiDieUp.GetComponent<Image>().DOFade(0, time);
        for (int i = 0; i < DianObjPool.Length; i++)
        {
            DianObjPool[i].GetComponent<Image>().DOFade(0, time);
        }
    }

    public void ChangeSpiteColor(float time)
    {
        FeiDieDi.GetComponent<SpriteRenderer>().DOFade(0, time);
        FeiDieUp.GetComponent<SpriteRenderer>().DOFade(0, time);
        for (int i = 0; i < DianObjPool.Length; i++)
        {
            DianObjPool[i].GetComponent<SpriteRenderer>().DOFade(0, time);
        }
    }
}
