using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Mission list: a cell per ReadMissionList row, named by the mission's Num with its button directly
/// under it, and the tip panel that shows the chosen mission.
/// </summary>
public class UIMissionView : UIBase
{
    public Button btn_CloseView;
    public Button btn_Yes;
    public Button btn_No;
    public Text text_Title, text_Content;
    public GameObject Tips;

    /// <summary>
    /// Hidden cell template; its clones go beside it, each with children btn_Select, TipBg and Complete.
    /// </summary>
    public GameObject Cell;

    public OrderCallback OnClickCloseView, OnClickSelectMission, OnClickYes, OnClickNo;

    public int WhitchOne;

    /// <summary>
    /// The cells in row order, so mission Num sits at Num - 1, as MissionStatus does.
    /// </summary>
    public List<GameObject> GridPool = new List<GameObject>();

    void Start()
    {
        for (int i = 0; i < GameManager.Instance.ReadMissionList.Count; i++)
        {
            GameObject cell = Instantiate(Cell, Cell.transform.parent);
            cell.name = GameManager.Instance.ReadMissionList[i].Num.ToString();
            cell.transform.Find("btn_Select").GetComponent<Button>().onClick.AddListener(SelectMission);
            cell.SetActive(true);
            GridPool.Add(cell);
        }
        FreshGrid();

        btn_CloseView.onClick.AddListener(CloseView);
        btn_Yes.onClick.AddListener(Yes);
        btn_No.onClick.AddListener(No);
    }

    /// <summary>
    /// TipBg shows on a mission never started ("false"); Complete marks a finished one.
    /// </summary>
    public void FreshGrid()
    {
        for (int i = 0; i < GridPool.Count; i++)
        {
            GridPool[i].transform.Find("TipBg").gameObject.SetActive(SaveData.Instance.MissionStatus[i] == "false");
            GridPool[i].transform.Find("Complete").gameObject.SetActive(SaveData.Instance.MissionStatus[i] == "Complete");
        }
    }

    void SelectMission()
    {
        OnClickSelectMission();
    }

    void Yes()
    {
        OnClickYes();
    }

    void No()
    {
        OnClickNo();
    }

    void CloseView()
    {
        OnClickCloseView();
    }
}
