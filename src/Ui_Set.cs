/*
 * Settings popup with three toggles: background music, sound effects and vibration. Enter plays
 * the pop-up animation and sets each icon sprite from the saved player flags. Each click handler
 * plays the button sound, flips its flag in the shared player data, swaps the icon and saves the
 * game data. Sprites whose names end in "1" show the on state, and the plain names show off.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;


public class Ui_Set : UIBase
{

    public Image musicImage, audioImage, vibratorImage;
    public override void Init()
    {
        // The popup sits on the TIP layer. CloseOnClick later closes the UI by this layer.
        Layer = LayerMenue.TIP;
    }
    public override void Enter()
    {
        UnitySingleton<UIManager>.Instance.DoPopUpAnimationWithValue(UIPanrt);
        // Syncs the icons on every open, because the flags can change between visits.
        setEnter();
    }
    /// <summary>
    /// 设置选项图片
    /// </summary>
    private void setEnter()
    {
        if(Singleton<GameDataManager>.Instance.playerDate.mIsGameBGMOpen)
        {
            musicImage.sprite = UnitySingleton<ResourceManager>.Instance.GetSpriteResource("music1", ResouceType.audioIcon);
        }
        else
        {
            musicImage.sprite = UnitySingleton<ResourceManager>.Instance.GetSpriteResource("music", ResouceType.audioIcon);
        }
        if (Singleton<GameDataManager>.Instance.playerDate.mIsGameSoundOpen)
        {
            audioImage.sprite = UnitySingleton<ResourceManager>.Instance.GetSpriteResource("audio1", ResouceType.audioIcon);
        }
        else
        {
            audioImage.sprite = UnitySingleton<ResourceManager>.Instance.GetSpriteResource("audio", ResouceType.audioIcon);
        }
        if (Singleton<GameDataManager>.Instance.playerDate.mIsGameVibrator)
        {
            vibratorImage.sprite = UnitySingleton<ResourceManager>.Instance.GetSpriteResource("vibrator1", ResouceType.audioIcon);
        }
        else
        {
            vibratorImage.sprite = UnitySingleton<ResourceManager>.Instance.GetSpriteResource("vibrator", ResouceType.audioIcon);
        }
    }
    /// <summary>
    /// 音乐
    /// </summary>
    public void musicOnclick()
    {
        Singleton<GameManager>.Instance.BttonOnclick();
        // Only the music toggle tells the sound manager right away. The sound and vibration
        // toggles only store their flag.
        Singleton<GameDataManager>.Instance.playerDate.mIsGameBGMOpen = !Singleton<GameDataManager>.Instance.playerDate.mIsGameBGMOpen;
        UnitySingleton<GameSoundManager>.Instance.setBgMusic(Singleton<GameDataManager>.Instance.playerDate.mIsGameBGMOpen);
        if (Singleton<GameDataManager>.Instance.playerDate.mIsGameBGMOpen)
        {
            musicImage.sprite = UnitySingleton<ResourceManager>.Instance.GetSpriteResource("music1", ResouceType.audioIcon);
        }
        else
        {
            musicImage.sprite = UnitySingleton<ResourceManager>.Instance.GetSpriteResource("music", ResouceType.audioIcon);
        }
        // The flag is saved to disk after each toggle, so the setting lasts across sessions.
        Singleton<GameDataManager>.Instance.SaveGameData();
    }

    /// <summary>
    /// 音效
    /// </summary>
    public void audioOnclick()
    {
        Singleton<GameManager>.Instance.BttonOnclick();
        Singleton<GameDataManager>.Instance.playerDate.mIsGameSoundOpen = !Singleton<GameDataManager>.Instance.playerDate.mIsGameSoundOpen;
        if (Singleton<GameDataManager>.Instance.playerDate.mIsGameSoundOpen)
        {
            audioImage.sprite = UnitySingleton<ResourceManager>.Instance.GetSpriteResource("audio1", ResouceType.audioIcon);
        }
        else
        {
            audioImage.sprite = UnitySingleton<ResourceManager>.Instance.GetSpriteResource("audio", ResouceType.audioIcon);
        }
        Singleton<GameDataManager>.Instance.SaveGameData();
    }
    /// <summary>
    /// 震动
    /// </summary>
    public void vibratorOnclick()
    {
        Singleton<GameManager>.Instance.BttonOnclick();
        Singleton<GameDataManager>.Instance.playerDate.mIsGameVibrator = !Singleton<GameDataManager>.Instance.playerDate.mIsGameVibrator;
        if (Singleton<GameDataManager>.Instance.playerDate.mIsGameVibrator)
        {
            vibratorImage.sprite = UnitySingleton<ResourceManager>.Instance.GetSpriteResource("vibrator1", ResouceType.audioIcon);
        }
        else
        {
            vibratorImage.sprite = UnitySingleton<ResourceManager>.Instance.GetSpriteResource("vibrator", ResouceType.audioIcon);
        }
        Singleton<GameDataManager>.Instance.SaveGameData();
    }

    public void CloseOnClick()
    {
        Singleton<GameManager>.Instance.BttonOnclick();
        // The close animation runs first, and the layer is closed only in its completion callback.
        UnitySingleton<UIManager>.Instance.CleanGameUi(UIPanrt, () =>
          {
              UnitySingleton<UIManager>.Instance.CloseUI(Layer);
          });
    }
}
