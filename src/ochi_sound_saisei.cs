using UnityEngine;

/// <summary>
/// Plays its clip once on spawn, then destroys itself once playback stops.
/// </summary>
public class ochi_sound_saisei : MonoBehaviour {

    public AudioClip audioClip;
    AudioSource audioSource;
    // Use this for initialization
    void Start()
    {
        audioSource = gameObject.GetComponent<AudioSource>();
        sai();
    }

    public void sai () {
        audioSource.clip = audioClip;
        audioSource.PlayOneShot(audioClip);
    }
    // Update is called once per frame
    void Update()
    {
        // This also destroys the object on the first frame if the clip is missing or fails to
        // start.
        if (audioSource.isPlaying == false)
        {
            Destroy(gameObject);
        }

    }
}
