using UnityEngine;

/// <summary>
/// Plays the game's sounds on four channels set in the scene. Sound numbers count from 1 in each
/// clip list; 0 plays nothing.
/// </summary>
public class MyAudioPlayManager : MonoBehaviour
{
    public static MyAudioPlayManager m_instance;

    public AudioSource seAudioSource;
    public AudioSource se2AudioSource;      // 並列して鳴らす効果音
    public AudioSource menuSeAudioSource;
    public AudioSource bgmAudioSource;

    public AudioClip[] seClips;
    public AudioClip[] menuSeClips;
    public AudioClip[] bgmClips;

    void Awake()
    {
        m_instance = this;
    }

    public void playSe(int se_no)
    {
        playClip(seAudioSource, seClips, se_no);
    }

    public void playSe2(int se_no)
    {
        playClip(se2AudioSource, seClips, se_no);
    }

    public void playMenuSe(int se_no)
    {
        playClip(menuSeAudioSource, menuSeClips, se_no);
    }

    // 曲を入れ替えてループ再生
    public void playBackMusic(int bgm_no)
    {
        bgmAudioSource.loop = true;
        playClip(bgmAudioSource, bgmClips, bgm_no);
    }

    public void stopBackMusic()
    {
        bgmAudioSource.Stop();
    }

    private void playClip(AudioSource audioSource, AudioClip[] clips, int no)
    {
        if (no == 0)
        {
            return;
        }
        audioSource.clip = clips[no - 1];
        audioSource.Play();
    }
}
