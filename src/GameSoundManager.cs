using UnityEngine;

/// <summary>
/// 声音管理：背景音乐和音效
/// </summary>
public class GameSoundManager : UnitySingleton<GameSoundManager>
{
    private AudioSource bgSource;
    private AudioSource soundSource;

    protected override void Awake()
    {
        base.Awake();
        bgSource = gameObject.AddComponent<AudioSource>();
        bgSource.loop = true;
        bgSource.clip = Resources.Load<AudioClip>(ResouceType.Sound + "/BgMusic");
        soundSource = gameObject.AddComponent<AudioSource>();
    }

    /// <summary>
    /// 打开或关闭背景音乐
    /// </summary>
    public void setBgMusic(bool isOpen)
    {
        if (isOpen)
        {
            if (!bgSource.isPlaying)
            {
                bgSource.Play();
            }
        }
        else
        {
            bgSource.Stop();
        }
    }

    /// <summary>
    /// 播放音效，玩家关闭音效时不播放
    /// </summary>
    public void PlaySound(string name)
    {
        if (!Singleton<GameDataManager>.Instance.playerDate.mIsGameSoundOpen)
        {
            return;
        }
        soundSource.PlayOneShot(Resources.Load<AudioClip>(ResouceType.Sound + "/" + name));
    }
}
