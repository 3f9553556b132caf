/*
 * Loads the sound clips from Resources in Awake and plays them on the object's single AudioSource.
 * The coroutine wrappers play at once and end, and a stored nSound of 1 silences every play.
 */
using System.Collections;
using UnityEngine;

public class ScSound : MonoBehaviour
{
    public static ScSound Instance;

    public AudioSource audioSource;
    // Clip n of Sound(n): 1 continue screen, 2 cast, 3 reel, 5 wrong fish; 0 and 4 are unused.
    public AudioClip[] arrClip;
    public AudioClip OhYesClip;

    void Awake()
    {
        Instance = this;
        // The AudioSource must already be on the object when Awake runs.
        audioSource = GetComponent<AudioSource>();
        string[] arrClipName = { "", "Continue", "Cast", "Reel", "", "Wrong" };
        arrClip = new AudioClip[arrClipName.Length];

        for (int i = 0; i < arrClipName.Length; i++)
        {
            arrClip[i] = Resources.Load("Sound/" + arrClipName[i], typeof(AudioClip)) as AudioClip;
        }

        OhYesClip = Resources.Load("Sound/OhYes", typeof(AudioClip)) as AudioClip;
    }

    public IEnumerator Sound(int n)
    {
        Play(arrClip[n]);
        yield break;
    }

    public IEnumerator OhYesSound()
    {
        Play(OhYesClip);
        yield break;
    }

    public void SoundStop()
    {
        audioSource.Stop();
    }

    void Play(AudioClip clip)
    {
        // A stored nSound of 1 means the sound is off.
        if (PlayerPrefs.GetInt("nSound") == 1)
        {
            return;
        }

        // With one source, setting the clip cuts off whatever sound was playing.
        audioSource.clip = clip;
        audioSource.Play();
    }
}
