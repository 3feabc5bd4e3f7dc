/*
 * Compute finds the Spray entry named like this GameObject and checks its YT unlock rule. When the
 * rule is met it records ownership in SaveData.HaveGetSpray; otherwise it dims the item and shows
 * progress on child objects. Once owned, an item stays owned on later calls.
 */
using UnityEngine;
using UnityEngine.UI;

public class SprayItemScript : MonoBehaviour
{
    /// <summary>
    /// Replaced by the lookup in Compute.
    /// </summary>
    Spray YourSelf = new Spray();
    void Start()
    {
    }

    public void Compute()
    {
        // The match is by the GameObject's exact name.
        YourSelf = MonoSingleton<GameManager>.Instance.ReadSprayList.Find(e => e.SprayName == transform.name);

        string have;

        // YT values other than R, L, M, C and V do nothing.
        switch (YourSelf.YT)
        {
            case "R":

                // A null result means not yet owned, and this check keeps names from being added
                // twice.
                have = SaveData.Instance.HaveGetSpray.Find(e => e.ToString() == YourSelf.SprayName);
                if (have == null)
                {
                    // "R" items are granted unconditionally.
                    SaveData.Instance.HaveGetSpray.Add(YourSelf.SprayName);
                }
                break;

            case "L":
                have = SaveData.Instance.HaveGetSpray.Find(e => e.ToString() == YourSelf.SprayName);
                if (have == null)
                {
                    // For Level 3 and XZ 5 the item is dimmed with "3/5"; at Level 5 it is granted
                    // and shows "5/5".
                    if (SaveData.Instance.Level >= YourSelf.XZ)
                    {
                        SaveData.Instance.HaveGetSpray.Add(YourSelf.SprayName);
                        transform.Find("LImage/Text").GetComponent<Text>().text = YourSelf.XZ + "/" + YourSelf.XZ;
                    }
                    else
                    {
                        // The spray dims to 0.3 alpha and the badge to 0.5.
                        transform.Find("Spray").GetComponent<Image>().color = new Color(1, 1, 1, 0.3f);
                        transform.Find("LImage").GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
                        transform.Find("LImage/Text").GetComponent<Text>().text = SaveData.Instance.Level + "/" + YourSelf.XZ;
                    }
                }
                else
                {
                    transform.Find("LImage/Text").GetComponent<Text>().text = YourSelf.XZ + "/" + YourSelf.XZ;
                }
                break;

            case "M":
                have = SaveData.Instance.HaveGetSpray.Find(e => e.ToString() == YourSelf.SprayName);
                if (have == null)
                {
                    // TimeTotalBall must reach XZ, after which the counter text is hidden.
                    if (SaveData.Instance.TimeTotalBall >= YourSelf.XZ)
                    {
                        SaveData.Instance.HaveGetSpray.Add(YourSelf.SprayName);
                        transform.Find("MImage/Text").gameObject.SetActive(false);
                    }
                    else
                    {
                        transform.Find("Spray").GetComponent<Image>().color = new Color(1, 1, 1, 0.3f);                         
                        transform.Find("MImage").GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
                        transform.Find("MImage/Text").GetComponent<Text>().text = SaveData.Instance.TimeTotalBall + "/" + YourSelf.XZ;
                    }
                }
                else
                {
                    transform.Find("MImage/Text").gameObject.SetActive(false);
                }
                break;

            case "C":
                have = SaveData.Instance.HaveGetSpray.Find(e => e.ToString() == YourSelf.SprayName);
                if (have == null)
                {
                    // "C" items are never granted here, only dimmed while not owned.
                    transform.Find("Spray").GetComponent<Image>().color = new Color(1, 1, 1, 0.3f);                     
                    transform.Find("CImage").GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);

                }
                break;

            case "V":
                have = SaveData.Instance.HaveGetSpray.Find(e => e.ToString() == YourSelf.SprayName);
                if (have == null)
                {
                    // "V" is granted once NoAds is true, which the "noads" purchase sets.
                    if (SaveData.Instance.NoAds)
                    {
                        SaveData.Instance.HaveGetSpray.Add(YourSelf.SprayName);
                    }
                    else
                    {
                        transform.Find("Spray").GetComponent<Image>().color = new Color(1, 1, 1, 0.3f);
                        transform.Find("VImage").GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
                    }
                }
                break;
        }
    }
}
