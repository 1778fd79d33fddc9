/*
 * A settings checkbox whose meaning comes from the GameObject name: Sound, Vibrate or ShowGrid.
 * Start shows or hides tick from PlayerPrefs and, for Sound, also plays or stops the SoundBg audio
 * source. Each button click flips tick, then writes and saves the matching value. Sound and
 * Vibrate default to on and the grid defaults to off. For any other name, a click only flips tick.
 */
using UnityEngine;
using UnityEngine.UI;
public class Tick : MonoBehaviour {
	public GameObject tick;

	// Use this for initialization
	void Start () {
		Button button = gameObject.GetComponent<Button>();
		button.onClick.AddListener(()=>
		                           {
			setTick();
		});
		switch(gameObject.name)
		{
		case "Sound":
			string status = PlayerPrefs.GetString ("StatusSound", "true");
			// Only the exact string "true" counts as on; any other stored value hides the tick and
			// stops the music.
			if(status.Equals("true"))
			{
				GameObject.Find ("SoundBg").GetComponent<AudioSource>().Play();
				tick.SetActive(true);
			}
			else
			{
				GameObject.Find ("SoundBg").GetComponent<AudioSource>().Stop();
				tick.SetActive(false);
			}
			break;
		case "Vibrate":
			string status1 = PlayerPrefs.GetString ("Vibrate", "true");
			if(status1.Equals("true"))
			{
				tick.SetActive(true);
				
			}
			else
			{
				tick.SetActive(false);
			}
			break;
		case "ShowGrid":
			string grid = PlayerPrefs.GetString ("Grid", "Off");
			// The test is reversed here: only "Off" hides the tick, and any other value shows it.
			if(grid.Equals("Off"))
			{
				tick.SetActive(false);
				
			}
			else
			{
				tick.SetActive(true);
			}
			break;
		default:
			break;
		}

	}
	private void setTick()
	{
		// The tick's current visibility decides the new state, not the stored preference, so the
		// two stay in step only because Start set the tick from PlayerPrefs.
		if(tick.activeSelf)
		{
			tick.SetActive(false);
			switch(gameObject.name)
			{
			case "Sound":
				string status = PlayerPrefs.GetString ("StatusSound", "true");
				status = "false";
				PlayerPrefs.SetString("StatusSound","false");
				PlayerPrefs.Save();
				GameObject.Find ("SoundBg").GetComponent<AudioSource>().Stop();
				break;
			case "Vibrate":
				string status1 = PlayerPrefs.GetString ("Vibrate", "true");
				status1 = "false";
				PlayerPrefs.SetString("Vibrate","false");
				PlayerPrefs.Save();
				break;
			case "ShowGrid":
				PlayerPrefs.SetString("Grid","Off");
				PlayerPrefs.Save();
				break;
			default:
				break;
			}
		}
		else
		{
			tick.SetActive(true);
			switch(gameObject.name)
			{
			case "Sound":
				string status = PlayerPrefs.GetString ("StatusSound", "false");
				status = "true";
				PlayerPrefs.SetString("StatusSound","true");
				PlayerPrefs.Save();
				GameObject.Find ("SoundBg").GetComponent<AudioSource>().Play();
				break;
			case "Vibrate":
				string status1 = PlayerPrefs.GetString ("Vibrate", "false");
				status1 = "true";
				PlayerPrefs.SetString("Vibrate","true");
				PlayerPrefs.Save();
				break;
			case "ShowGrid":
				PlayerPrefs.SetString("Grid","On");
				PlayerPrefs.Save();
				break;
			default:
				break;
			}
		}
	}
}
