using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A chapter's two story lines, ReadStoryList[StoryNum] then [StoryNum + 1]: who speaks, the emoji and the
/// line. Dismissing the first shows the second half a second later; dismissing the second shows the chapter's
/// goal panel in the game view.
/// </summary>
public class UIStoryView : UIBase
{
    public GameObject Male, MaleEmoji, Famale, FamaleEmoji;
    public Text text_Content;
    public Button btn_CloseView;
    int line; // 0 while the chapter's first row shows, then 1

    void Start()
    {
        btn_CloseView.onClick.AddListener(CloseView);
    }

    /// <summary>
    /// Called right after ShowUI, before Start, and again by UIGameView.IeWaitToLetBallDown for the
    /// second line. Cha "m" is the male speaker, else the female; Emoji 2 shows the speaker's emoji.
    /// The game takes no swipes until the line is dismissed.
    /// </summary>
    public void ShowContent()
    {
        Story story = MonoSingleton<GameManager>.Instance.ReadStoryList[SaveData.Instance.StoryNum + line];
        Male.SetActive(story.Cha == "m");
        MaleEmoji.SetActive(story.Cha == "m" && story.Emoji == 2);
        Famale.SetActive(story.Cha != "m");
        FamaleEmoji.SetActive(story.Cha != "m" && story.Emoji == 2);
        text_Content.text = story.Content;
        MonoSingleton<GameManager>.Instance.AnotherPanel = true;
        btn_CloseView.interactable = true;
    }

    void CloseView()
    {
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.button);
        if (line++ == 0)
        {
            btn_CloseView.interactable = false;
            MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().IeWaitToLetBallDown();
            return;
        }
        Story story = MonoSingleton<GameManager>.Instance.ReadStoryList[SaveData.Instance.StoryNum];
        MonoSingleton<GameManager>.Instance.AnotherPanel = false;
        MonoSingleton<UIManager>.Instance.RemoveUI("StoryView");
        MonoSingleton<UIManager>.Instance.GetUI<UIGameView>().ShowStoryObj(story.Cha, story.Emoji);
    }
}
