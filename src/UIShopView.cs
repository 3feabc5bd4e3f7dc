/*
 * Runs the shop panel. Start records the home positions of the four purchase buttons, shifts each
 * one 1200 units left and shrinks the three Off badges to zero. StartEffect then slides the
 * buttons back one every 0.2 s, popping a badge after each of the last three. Listeners are
 * attached only after the sequence, and each one forwards to a delegate set by the owner.
 * ShowProductInfo shows the purchase result with a fresh confetti burst.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections;

public class UIShopView : UIBase
{
    public Button btn_300Crystal;
    public Button btn_700Crystal;
    public Button btn_1800Crystal;
    public Button btn_RemoveAd;
    public Button btn_FreeVideo;
    public Button btn_CloseView;
    public Button btn_TipsBack;

    public OrderCallback OnClickCrystal300, OnClickCrystal700, OnClickCrystal1800, OnClickRemoveAd, OnClickFreeVideo, OnVideoCallBack, OnClickCloseView, OnClickCloseProduct;

    public GameObject Off1, Off2, Off3, ProductTips, CoinsBg, NoAds;
    public Text CoinsText;
    public ParticleSystem Confetti;

    /// <summary>
    /// Home positions captured in Start, before the buttons are pushed off-screen; StartEffect
    /// tweens only their x back.
    /// </summary>
    private Vector3 button1Vec, button2Vec, button3Vec, button4Vec;

    void Start()
    {
        button1Vec = btn_300Crystal.transform.localPosition;
        button2Vec = btn_700Crystal.transform.localPosition;
        button3Vec = btn_1800Crystal.transform.localPosition;
        button4Vec = btn_RemoveAd.transform.localPosition;

        Off1.transform.localScale = Vector3.zero;
        Off2.transform.localScale = Vector3.zero;
        Off3.transform.localScale = Vector3.zero;

        btn_300Crystal.transform.localPosition = btn_300Crystal.transform.localPosition - new Vector3(1200, 0, 0);
        btn_700Crystal.transform.localPosition = btn_700Crystal.transform.localPosition - new Vector3(1200, 0, 0);
        btn_1800Crystal.transform.localPosition = btn_1800Crystal.transform.localPosition - new Vector3(1200, 0, 0);
        btn_RemoveAd.transform.localPosition = btn_RemoveAd.transform.localPosition - new Vector3(1200, 0, 0);

        // The confetti object stays inactive as a template; ShowProductInfo plays clones of it.
        Confetti.gameObject.SetActive(false);

        StartCoroutine(StartEffect());
    }

    IEnumerator StartEffect()
    {
        btn_300Crystal.transform.DOLocalMoveX(button1Vec.x,0.2f).SetEase(Ease.OutBack);
        yield return new WaitForSeconds(0.2f);

        btn_700Crystal.transform.DOLocalMoveX(button2Vec.x, 0.2f).SetEase(Ease.OutBack).OnComplete(()=> 
        {
            // A badge pops to triple size in 0.1 s and then settles to normal size in 0.05 s.
            Off1.transform.DOScale(new Vector3(3, 3, 3), 0.1F).OnComplete(()=> 
            {
                Off1.transform.DOScale(Vector3.one, 0.05F);
            });
        });
        yield return new WaitForSeconds(0.2f);

        btn_1800Crystal.transform.DOLocalMoveX(button3Vec.x, 0.2f).SetEase(Ease.OutBack).OnComplete(() => 
        {
            Off2.transform.DOScale(new Vector3(3, 3, 3), 0.1F).OnComplete(() => 
            {
                Off2.transform.DOScale(Vector3.one, 0.05F);
            });
        });
        yield return new WaitForSeconds(0.2f);

        btn_RemoveAd.transform.DOLocalMoveX(button4Vec.x, 0.2f).SetEase(Ease.OutBack).OnComplete(() => 
        {
            Off3.transform.DOScale(new Vector3(3, 3, 3), 0.1F).OnComplete(() => 
            {
                Off3.transform.DOScale(Vector3.one, 0.05F);
            });
        });
        yield return new WaitForSeconds(0.2f);

        btn_300Crystal.onClick.AddListener(Crystal300);
        btn_700Crystal.onClick.AddListener(Crystal700);
        btn_1800Crystal.onClick.AddListener(Crystal1800);
        btn_RemoveAd.onClick.AddListener(RemoveAd);
        btn_FreeVideo.onClick.AddListener(FreeVideo);
        btn_CloseView.onClick.AddListener(CloseView);
        btn_TipsBack.onClick.AddListener(CloseProduct);
    }

    void Crystal300()
    {
        OnClickCrystal300();
    }

    void Crystal700()
    {
        OnClickCrystal700();
    }

    void Crystal1800()
    {
        OnClickCrystal1800();
    }

    void RemoveAd()
    {
        OnClickRemoveAd();
    }

    void FreeVideo()
    {
        OnClickFreeVideo();
    }

    public void VideoCallBack()
    {
        OnVideoCallBack();
    }

    void CloseView()
    {
        OnClickCloseView();
    }

    void CloseProduct()
    {
        OnClickCloseProduct();
    }

    public void ShowProductInfo(int num)
    {
        // A value of 1000 takes the no-ads branch; any other value shows as a coin gain, for
        // example 700 gives "+700".
        if (num == 1000)
        {
            NoAds.SetActive(true);
        }
        else
        {
            CoinsText.text = "+" + num;
            CoinsBg.SetActive(true);
        }
        ProductTips.SetActive(true);

        // The clone is reparented, then its local position and scale are set again, so it sits
        // where the template does under the same parent.
        cf = Instantiate(Confetti, Confetti.transform.localPosition, Quaternion.identity);
        cf.transform.SetParent(Confetti.transform.parent);
        cf.transform.localPosition = Confetti.transform.localPosition;
        cf.transform.localScale = Confetti.transform.localScale;

        cf.gameObject.SetActive(true);
        cf.Play();
    }

    /// <summary>
    /// Holds only the latest confetti clone; each call replaces the reference.
    /// </summary>
    public ParticleSystem cf;
}
