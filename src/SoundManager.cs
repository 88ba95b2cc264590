/*
 * Keeps one music source and one sound-effect source alive across scenes. The first instance
 * becomes the static Instance and survives scene loads, and any later instance destroys itself.
 * That first Awake applies the saved mute settings. PlayBGM loops a clip by index; PlaySE plays a
 * clip on top of whatever is already sounding.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;

    public AudioSource bgmSource, seSource;
    // BGM 0:ゲーム 1:崩壊した世界
    public AudioClip[] bgmList;
    // SE 0:ボタン 1:召喚 2:レベルアップ 3:アイテム 4:テキスト
    public AudioClip[] seList;

    void Awake()
    {
        // シーンごとに置いてあるので、2つ目以降は消す
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }

        Instance = this;
        DontDestroyOnLoad(gameObject);
        SetbgmMute(SavableSingleton<SaveData>.Instance.bgmBoolInt);
        SetseMute(SavableSingleton<SaveData>.Instance.seBoolInt);
    }

    public void PlayBGM(int index)
    {
        bgmSource.clip = bgmList[index];
        bgmSource.loop = true;
        bgmSource.Play();
    }

    public void PlaySE(int index)
    {
        seSource.PlayOneShot(seList[index]);
    }

    // 1:鳴らす 0:ミュート
    public void SetbgmMute(int b)
    {
        // Any value other than 0 unmutes the source.
        bgmSource.mute = (b == 0);
    }

    public void SetseMute(int b)
    {
        seSource.mute = (b == 0);
    }
}
