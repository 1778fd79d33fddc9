/*
 * Every frame, sets all child audio sources to full volume when the "StatusSound" preference is
 * "true", which is also the default when the preference is unset, and mutes them otherwise.
 */
using UnityEngine;

public class TW_SoundController : MonoBehaviour {

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {
        string statusSound = PlayerPrefs.GetString("StatusSound", "true");
        AudioSource[] audios = GetComponentsInChildren<AudioSource>();
        for (int i = 0; i < audios.Length; i++) {
            if (statusSound.Equals("true")) {
                audios[i].volume = 1;
            } else {
                audios[i].volume = 0;
            }
        }
    }
}
