/*
 * Decides whether one frame item is owned or locked and styles it: Compute finds the Kuang record
 * named like this GameObject, checks the saved HaveGetKuang list and, by the record's YT type,
 * either records the name as owned or dims the item and shows progress. Names added to SaveData
 * stay there, so later calls take the owned branch.
 */
using UnityEngine;
using UnityEngine.UI;

public class KuangItemScript : MonoBehaviour
{
    /// <summary>
    /// Replaced by the ReadKuangList lookup on every Compute call.
    /// </summary>
    private Kuang YourSelf = new Kuang();
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void Compute()
    {
        // Matching is by the GameObject's own name, so each item must be named exactly as its
        // record's KuangName.
        YourSelf = GameManager.Instance.ReadKuangList.Find(e => e.KuangName == transform.name);

        // Overwritten in each handled case; List.Find yields null when the name is absent, which
        // is what marks the item as not owned.
        string str = "a";

        switch (YourSelf.YT)
        {
            // R items are unlocked with no condition; the null check keeps the name from being
            // added twice.
            case "R":
                str = SaveData.Instance.HaveGetKuang.Find(e => e.ToString()== YourSelf.KuangName );
                if(str==null)
                {
                    SaveData.Instance.HaveGetKuang.Add(YourSelf.KuangName);
                }
                break;
            case "L":
                str = SaveData.Instance.HaveGetKuang.Find(e => e.ToString() == YourSelf.KuangName);
                if (str == null)
                {
                    // Met once Level reaches XZ: with Level 7 and XZ 10 the item is dimmed and
                    // shows "7/10", while Level 10 records it and shows "10/10".
                    if (SaveData.Instance.Level>= YourSelf.XZ)
                    {
                        SaveData.Instance.HaveGetKuang.Add(YourSelf.KuangName);
                        transform.Find("LImage/Text").GetComponent<Text>().text = YourSelf.XZ.ToString() + "/" + YourSelf.XZ.ToString();
                    }
                    else
                    {
                       
                        // Locked styling: Ban and its Kuang child drop to alpha 0.3 and the type
                        // badge to 0.5, with the colour kept white.
                        transform.Find("Ban").GetComponent<Image>().color = new Color(1,1,1,0.3f);
                        transform.Find("Ban/Kuang").GetComponent<Image>().color = new Color(1, 1, 1, 0.3f);
                        transform.Find("LImage").GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
                        transform.Find("LImage/Text").GetComponent<Text>().text = SaveData.Instance.Level.ToString() + "/" + YourSelf.XZ.ToString();

                    }
                }
                else
                {
                    transform.Find("LImage/Text").GetComponent<Text>().text = YourSelf.XZ.ToString() + "/" + YourSelf.XZ.ToString();
                }
                break;
            case "M":
                str = SaveData.Instance.HaveGetKuang.Find(e => e.ToString() == YourSelf.KuangName);
                if (str == null)
                {
                    // Same threshold rule against TimeTotalBall; once it is met or the item is
                    // already owned, the progress text is hidden rather than filled in.
                    if (SaveData.Instance.TimeTotalBall >= YourSelf.XZ)
                    {
                        SaveData.Instance.HaveGetKuang.Add(YourSelf.KuangName);
                        transform.Find("MImage/Text").gameObject.SetActive(false);
                  
                    }
                    else
                    {
                        transform.Find("Ban").GetComponent<Image>().color = new Color(1, 1, 1, 0.3f);
                        transform.Find("Ban/Kuang").GetComponent<Image>().color = new Color(1, 1, 1, 0.3f);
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
                str = SaveData.Instance.HaveGetKuang.Find(e => e.ToString() == YourSelf.KuangName);
                // C items are never added here; this only dims them while their name is missing
                // from the list.
                if (str == null)
                {
                    transform.Find("Ban").GetComponent<Image>().color = new Color(1, 1, 1, 0.3f);
                    transform.Find("Ban/Kuang").GetComponent<Image>().color = new Color(1, 1, 1, 0.3f);
                    transform.Find("CImage").GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
                }
                break;
            case "V":
                str = SaveData.Instance.HaveGetKuang.Find(e => e.ToString() == YourSelf.KuangName);
                if (str == null)
                {
                    // With NoAds set the item becomes owned; otherwise it stays dimmed.
                    if (SaveData.Instance.NoAds)
                    {
                        SaveData.Instance.HaveGetKuang.Add(YourSelf.KuangName);
                    }
                    else
                    {
                        
                        transform.Find("Ban").GetComponent<Image>().color = new Color(1, 1, 1, 0.3f);
                        transform.Find("Ban/Kuang").GetComponent<Image>().color = new Color(1, 1, 1, 0.3f);
                        transform.Find("VImage").GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
                    }
                }
                break;

            // Any other YT value leaves the item untouched.
            default:
                break;
        }

    }
}
