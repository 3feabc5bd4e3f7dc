using UnityEngine;
using System.Collections.Generic;

public class AudioManager : MonoSingleton<AudioManager>
{
    private Dictionary<AudioType, AudioClip> clipDic = new Dictionary<AudioType, AudioClip>();
    GameObject effectClip, bgmClip;
    AudioSource bgm;
    List<AudioSource> effects;
    SaveData saveData;

    private void Awake()
    {
        effects = new List<AudioSource>();
        effectClip = Resources.Load<GameObject>("Prefabs/Sound/EffectClip");
        bgmClip = Resources.Load<GameObject>("Prefabs/Sound/BgmClip");
        string[] names = System.Enum.GetNames(typeof(AudioType));
        foreach(var name in names)
        {
            // Each enum name must match a file under Resources/Audio. A missing file still adds
            // the key, with a null clip. Two enum names with the same value make Add throw.
            clipDic.Add((AudioType)System.Enum.Parse(typeof(AudioType), name), Resources.Load<AudioClip>("Audio/" + name));
        }
    }

    // Use this for initialization
    void Start ()
    {
        saveData = SaveData.Instance;
    }

    /// <summary>
    /// AudioType.cs
    /// 
    /// 원하는 AudioType의 이름과 동일하게 resources/audio 폴더에 파일을 집어넣어주세요.
    /// 폴더 이름 바꾸면 여기도 다 고쳐주세요.
    /// 
    /// 요약
    /// 효과음 재생은 PlaySound(AudioType)
    /// BGM 교체는 ChangeBgm(AudioType)
    /// 
    /// 오디오 재생기는 AudioManager.Instance 또는 Hierarchy > AudioManager로 접근하면 돼요
    /// 나머지 방법도 알아서 찾아주세요 ㅎㅎ
    /// </summary>

    public void PlaySound(AudioType type)
    {
        // Settings are read on every call rather than only in Start, so a call made before Start
        // still sees them.
        saveData = SaveData.Instance;
        if (saveData.MuteEffect) return;
        GameObject clip = GameObjectPool.Instance.CreateObject(effectClip, transform);
        AudioSource target = clip.GetComponent<AudioSource>();

        target.clip = clipDic[type];
        target.volume = SaveData.Instance.EffectVolume;
        target.Play();

        // Kept once each, so that later volume and mute changes reach effects that are already
        // playing; a pooled source that comes back is already listed.
        if (!effects.Contains(target)) effects.Add(target);
        // The pooled object is released after the clip length in seconds, so a 2.5 s clip frees
        // its object 2.5 s later.
        GameObjectPool.Instance.CloseGameObjectDelay(clip, clipDic[type].length);
    }

    public void PlaySound(AudioType type, bool loop, GameObject obj, string name)
    {
        saveData = SaveData.Instance;
        if (saveData.MuteEffect) return;
        // This is created under obj and not added to effects, so volume and mute changes do not
        // reach it.
        GameObject clip = GameManager.InstantiateGameObject(obj, effectClip);
        AudioSource target = clip.GetComponent<AudioSource>();

        target.clip = clipDic[type];
        target.volume = SaveData.Instance.EffectVolume;
        target.loop = loop;
        target.Play();

        clip.name = name;
    }

    public void ChangeBgm(AudioType type)
    {
        saveData = SaveData.Instance;
        if (saveData.MuteBgm) return;
        // There is one bgm source, created on first use and then reused. A muted call returns
        // before creating it, which is why the volume methods check for null.
        if (!bgm) bgm = GameObjectPool.Instance.CreateObject(bgmClip, transform).GetComponent<AudioSource>();
        bgm.clip = clipDic[type];
        bgm.volume = saveData.BgmVolume;
        bgm.Play();
    }

    public void ChangeBgm(AudioType type, bool loop)
    {
        saveData = SaveData.Instance;
        if (saveData.MuteBgm) return;
        if (!bgm) bgm = GameObjectPool.Instance.CreateObject(bgmClip, transform).GetComponent<AudioSource>();
        bgm.clip = clipDic[type];
        bgm.volume = saveData.BgmVolume;
        // The one-argument overload leaves loop as the prefab or the previous call set it.
        bgm.loop = loop;
        bgm.Play();
    }

    public void ChangeEffectVolume(float vol)
    {
        saveData = SaveData.Instance;
        saveData.EffectVolume = vol;

        foreach(AudioSource clip in effects)
        {
            clip.volume = saveData.MuteEffect ? 0 : vol;
        }
    }

    public void ChangeBgmVolume(float vol)
    {
        saveData = SaveData.Instance;
        saveData.BgmVolume = vol;
        if (bgm != null) bgm.volume = saveData.MuteBgm ? 0 : vol;
    }

    public void MuteEffect(bool mute)
    {
        saveData = SaveData.Instance;
        saveData.MuteEffect = mute;
        foreach (AudioSource clip in effects)
        {
            // Muting zeroes the volume instead of stopping playback, so unmuting restores the
            // saved EffectVolume.
            clip.volume = mute ? 0 : saveData.EffectVolume;
        }
    }

    public void MuteBgm(bool mute)
    {
        saveData = SaveData.Instance;
        saveData.MuteBgm = mute;
        if(bgm != null) bgm.volume = mute ? 0 : saveData.BgmVolume;
    }

    public void ReduceBGM()
    {
        // This silences the music without changing the saved BgmVolume, which AddBGM restores
        // unless the music is muted.
        if (bgm != null) bgm.volume = 0;
    }

    public void AddBGM()
    {
        if (bgm != null) bgm.volume = saveData.MuteBgm ? 0 : saveData.BgmVolume;
    }
}
