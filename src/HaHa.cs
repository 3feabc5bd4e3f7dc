/*
 * Spins two eye objects in opposite directions every frame and can fade both out; Start first
 * enables their SpriteRenderers or Images depending on the parent's name and the game mode.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;


public class HaHa : MonoBehaviour
{
    public GameObject Eye;
    public GameObject Eye2;

    private Vector3 ro1 = new Vector3(0,0,-5);
    private Vector3 ro2 = new Vector3(0, 0, 5);


    private void Start()
    {
        // Only under a parent named UI_GameView is a renderer enabled; Normal and Story pick
        // SpriteRenderer, other modes Image.
        if (transform.parent.name == "UI_GameView")
        {
            if (GameManager.Instance.GameMode == "Normal" || GameManager.Instance.GameMode == "Story")
            {
                Eye.GetComponent<SpriteRenderer>().enabled = true;
                Eye2.GetComponent<SpriteRenderer>().enabled = true;
            }
            else
            {
                Eye.GetComponent<Image>().enabled = true;
                Eye2.GetComponent<Image>().enabled = true;
            }

        }
    }

    /// <summary>
    /// Rotation is per frame, not per second: at 60 fps each eye turns 300 degrees a second, Eye by
    /// -5 on z and Eye2 the other way.
    /// </summary>
    private void Update()
    {
        Eye.transform.Rotate(ro1);
        Eye2.transform.Rotate(ro2);
    }


    public void ChangeImageColor(float time)
    {
        Eye.GetComponent<Image>().DOFade(0, time);
        Eye2.GetComponent<Image>().DOFade(0, time);
    }
    public void ChangeSpiteColor(float time)
    {
        Eye.GetComponent<SpriteRenderer>().DOFade(0, time);
        Eye2.GetComponent<SpriteRenderer>().DOFade(0, time);
    }
}
