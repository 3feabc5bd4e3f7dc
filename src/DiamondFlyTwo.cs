/*
 * Flies a collected star icon to the game view's diamond counter. Fly increments StarNum and turns
 * off the collider. It reparents the icon under UIGameView, then moves it to DiamondObj while
 * shrinking and fading over one second. On completion the icon is destroyed and the counter
 * pulses. FlyTarget is read in Start, so Fly relies on Start having run.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class DiamondFlyTwo : MonoBehaviour {
    GameObject FlyTarget;
    Color ClearColor = new Color(1, 1, 1, 0);
    void Start()
    {
        FlyTarget = UIManager.Instance.GetUI<UIGameView>().DiamondObj;
    }

    public void Fly(){
        SaveData.Instance.StarNum++;
        
        // Turning off the collider stops further 2D collision events on this icon during its
        // flight.
        transform.GetComponent<CapsuleCollider2D>().enabled = false;
        // Kills any tweens still running on this transform before the flight tweens start.
        transform.DOKill();
        // After reparenting, the target's localPosition is applied in UIGameView's space.
        transform.SetParent(UIManager.Instance.GetUI<UIGameView>().transform);
        transform.DOLocalMove(FlyTarget.transform.localPosition, 1);
        transform.DOScale(new Vector3(0.4f, 0.4f), 1);
        transform.GetComponent<Image>().DOColor(ClearColor, 1).OnComplete(() => {
            Destroy(gameObject);
            if (UIManager.Instance.GetUI<UIGameView>())
                UIManager.Instance.GetUI<UIGameView>().ChangeDiamondScale();
    });
    }
}
