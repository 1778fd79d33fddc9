/*
 * Plays sound effects from the sounds array and mutes the AudioSource, both following the
 * StatusSound preference. That preference counts as on when it is missing or exactly "true".
 */
using UnityEngine;

public class SoundGame : MonoBehaviour
{
    public AudioClip[] sounds;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        string str = PlayerPrefs.GetString("StatusSound", "true");
        if (str.Equals("true"))
        {
            this.audio.volume = 1;
        }
        else
        {
            this.audio.volume = 0;
        }
    }

    public void playSound(int id)
    {
        string str = PlayerPrefs.GetString("StatusSound", "true");
        if (str.Equals("true"))
            GetComponent<AudioSource>().PlayOneShot(sounds[id], 1);
    }
}
