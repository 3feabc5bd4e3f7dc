/*
 * Sets the attached ParticleSystem from GameManager.ParticalInt once at Start: 0 stops it, 1 and 2
 * pick fixed start colours, and any other value, negative ones included, falls to red.
 */
using UnityEngine;


public class ParticleChange : MonoBehaviour
{
    /// <summary>
    /// Channel values are bytes divided by 255 to fit Color's 0 to 1 range; each colour is 80
    /// percent opaque.
    /// </summary>
    private Color BlackColor = new Color(13/255f, 13 / 255f, 13 / 255f, 0.8f);
    private Color YanHuoColor = new Color(75 / 255f, 36/ 255f, 39/ 255f, 0.8f);
    private Color RedColor = new Color(248/255f,64/ 255f, 41/ 255f, 0.8f);

    private void Start()
    {
        ChangePaticle();
        Debug.LogError(GameManager.Instance.ParticalInt);
    }
    private void ChangePaticle()
    {
        switch (GameManager.Instance.ParticalInt)
        {
            case 0:
                transform.GetComponent<ParticleSystem>().Stop();
                break;
            case 1:
                transform.GetComponent<ParticleSystem>().startColor = BlackColor;
                break;
            case 2:
                transform.GetComponent<ParticleSystem>().startColor = YanHuoColor;
                break;
            default:
                transform.GetComponent<ParticleSystem>().startColor = RedColor;
                break;
        }
    }
}
