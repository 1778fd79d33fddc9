using UnityEngine;

public class SoundBGController : MonoBehaviour
{
	public float volumn = 1;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // This is read every frame, so a change to "StatusSound" takes effect at once. Any value
        // other than "true" mutes.
        string str = PlayerPrefs.GetString("StatusSound", "true");
        if (str.Equals("true"))
        {
            this.audio.volume = this.volumn;
        }
        else
        {
            this.audio.volume = 0;
        }
    }
}
