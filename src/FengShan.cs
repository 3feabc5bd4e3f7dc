/*
 * Animates a fan with a head and a spinning blade. Start, only under "UI_GameView", shows both
 * parts through SpriteRenderer in "Normal" or "Story" mode and through Image otherwise. Update
 * spins the blade, and the two fade methods dim both parts through the matching component type.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class FengShan : MonoBehaviour {
    public GameObject FengShanTou;
    public GameObject FengShanYe;
    /// <summary>
    /// Added every frame, so the blade turns 10 degrees per frame, about 600 degrees per second at
    /// 60 frames per second.
    /// </summary>
    private Vector3 RotateRo = new Vector3(0,0,-10);
    void Start () {
        if (transform.parent.name == "UI_GameView")
        {
            if (GameManager.Instance.GameMode == "Normal" || GameManager.Instance.GameMode == "Story")
            {
                FengShanTou.GetComponent<SpriteRenderer>().enabled = true;
                FengShanYe.GetComponent<SpriteRenderer>().enabled=true;
            }
            else
            {
                FengShanTou.GetComponent<Image>().enabled = true;
                FengShanYe.GetComponent<Image>().enabled = true;
            }
        }
        
    }
	
	// Update is called once per frame
	void Update () {
        // Called once per frame, so the spin speed depends on the frame rate.
        FengShanYe.transform.Rotate(RotateRo);
    }
    /// <summary>
    /// 变色效果
    /// </summary>
    public void ChangeImageColor(float time)
    {
        FengShanTou.GetComponent<Image>().DOFade(0, time);
        FengShanYe.GetComponent<Image>().DOFade(0, time);
    }

    public void ChangeSpiteColor(float time)
    {
        FengShanTou.GetComponent<SpriteRenderer>().DOFade(0, time);
        FengShanYe.GetComponent<SpriteRenderer>().DOFade(0, time);
    }
}
