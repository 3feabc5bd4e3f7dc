/*
 * Runs the special-mission list. Picking a grid cell fills and opens a confirmation tip, Yes
 * starts that mission in "Special" mode, and No dismisses the tip. The chosen number is kept in
 * View.WhitchOne and in GameManager.LevelSelect, which GameViewHandler.Complete later uses to mark
 * the mission done. Yes and No both count toward SpecialAdNum, so every third answer requests an
 * ad.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MissionViewHandler : UIHandler
{
    public UIMissionView View;

    public MissionViewHandler(UIBase component) : base(component)
    {
        View = (UIMissionView)component;
        View.OnClickCloseView = CloseView;
        View.OnClickSelectMission = SelectMission;
        View.OnClickYes = Yes;
        View.OnClickNo = No;
    }

    void CloseView()
    {
        MonoSingleton<UIManager>.Instance.RemoveUI("MissionView");
        MonoSingleton<UIManager>.Instance.ShowUI("ModesView");
    }

    void SelectMission()
    {
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.button);
        // The clicked button comes from the EventSystem. Its parent's name must be the 1-based
        // mission number, and int.Parse throws if that name is not numeric.
        GameObject clickGo = EventSystem.current.currentSelectedGameObject;
        Debug.LogError(clickGo.transform.parent.name);
        View.WhitchOne = int.Parse(clickGo.transform.parent.name);
        MonoSingleton<GameManager>.Instance.LevelSelect = View.WhitchOne;
        View.text_Title.text = View.WhitchOne.ToString();
        View.text_Content.text = MonoSingleton<GameManager>.Instance.ReadMissionList.Find(e => e.Num == View.WhitchOne).Text;
        View.Tips.SetActive(true);
    }

    void Yes()
    {
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.button);

        var model = MonoSingleton<GameManager>.Instance.ReadMissionList.Find(e => e.Num == View.WhitchOne);
        // When no mission matches WhitchOne, MissionNum keeps its previous value.
        if (model != null)
        {
            MonoSingleton<GameManager>.Instance.MissionNum = model.Model;
        }
        // Hides the cell's TipBg child once its mission is started; the cell is looked up by the
        // 1-based number minus one.
        if (View.GridPool[View.WhitchOne - 1].transform.Find("TipBg").gameObject.activeSelf)
        {
            View.GridPool[View.WhitchOne - 1].transform.Find("TipBg").gameObject.SetActive(false);
        }
        // The status string moves from "false" to "true" on the first start. Any other value, such
        // as "Complete" written by GameViewHandler.Complete, is left unchanged.
        if (SaveData.Instance.MissionStatus[View.WhitchOne - 1] == "false")
        {
            SaveData.Instance.MissionStatus[View.WhitchOne - 1] = "true";
        }        

        MonoSingleton<GameManager>.Instance.SpecialAdNum++;
        // The counter goes 1, 2, 3; at 3 it shows the ad and resets to 0.
        if (MonoSingleton<GameManager>.Instance.SpecialAdNum >2)
        {
            MonoSingleton<GameManager>.Instance.ShowinisAd2();
            MonoSingleton<GameManager>.Instance.SpecialAdNum = 0;
        }
        
        View.Tips.SetActive(false);
        MonoSingleton<GameManager>.Instance.GameMode = "Special";
        // CloseUI is used here, where the other handlers use RemoveUI when leaving these views.
        MonoSingleton<UIManager>.Instance.CloseUI("MissionView");
        MonoSingleton<UIManager>.Instance.CloseUI("ModesView");

        MonoSingleton<UIManager>.Instance.ShowUI("GameView");
    }

    void No()
    {
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.button);

        MonoSingleton<GameManager>.Instance.SpecialAdNum++;
        if (MonoSingleton<GameManager>.Instance.SpecialAdNum > 2)
        {
            MonoSingleton<GameManager>.Instance.ShowinisAd2();
            MonoSingleton<GameManager>.Instance.SpecialAdNum = 0;
        }
        View.Tips.SetActive(false);
    }
}
