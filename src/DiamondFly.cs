/*
 * Flies a spawned diamond icon to the sign view's FlyTarget. It first bursts a short random
 * distance away from the Diamond object, then moves, shrinks and fades toward the target in
 * parallel, destroys itself and pulses the game view's counter. Both targets are read from
 * UISignView in Start, so that view must exist by then.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using DG.Tweening;

public class DiamondFly : MonoBehaviour {
    public int Num;
    GameObject FlyTarget;
    GameObject Diamond;
    Color ClearColor = new Color(1, 1, 1, 0);
    void Start()
    {
        FlyTarget = UIManager.Instance.GetUI<UISignView>().FlyTarget;
        Diamond = UIManager.Instance.GetUI<UISignView>().Diamond;
        StartCoroutine(MoveToTarget());
    }
    IEnumerator MoveToTarget()
    {
        float Randomx = transform.localPosition.x;
        float Randomy = transform.localPosition.y;
        // Each axis is pushed away from Diamond by 0 to 49 units, because integer Random.Range
        // excludes the maximum. For example, x 80 against Diamond x 100 gives x between 31 and 80.
        if (transform.localPosition.x < Diamond.transform.localPosition.x)
            Randomx = transform.localPosition.x - Random.Range(0,50);
        else
            Randomx = transform.localPosition.x + Random.Range(0, 50);
        if (transform.localPosition.y < Diamond.transform.localPosition.y)
            Randomy = transform.localPosition.y - Random.Range(0, 50);
        else 
            Randomy = transform.localPosition.y + Random.Range(0, 50);
        transform.DOLocalMove(new Vector3(Randomx, Randomy), 0.25f);
        // The wait matches the burst tween, so the flight starts from the burst point.
        yield return new WaitForSeconds(0.25f);
        transform.DOLocalMove( FlyTarget.transform.localPosition, 0.5f);
        transform.DOScale(new Vector3(0.4f, 0.4f), 0.5f);
        // All three tweens last 0.5 s, so the fade's completion marks the end of the flight.
        transform.GetComponent<Image>().DOColor(ClearColor, 0.5f).OnComplete(()=> {
            Destroy(gameObject);
            // The counter scale pulse runs only when a UIGameView is present.
            if (UIManager.Instance.GetUI<UIGameView>())
                UIManager.Instance.GetUI<UIGameView>().ChangeDiamondScale();
        });
    }
}
