// Stand-in for Unity's AudioSource and AudioClip: nothing is heard; plays are counted (playCount) so the host
// and tests can see them. Like Unity, a disabled or inactive source does not play.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		// Number of Play and PlayOneShot calls that played (a copy made by Instantiate starts at 0).
		[System.NonSerialized] public int playCount;

		float currentVolume = 1f;
		[System.NonSerialized] bool playing;

		public float volume
		{
			get { return currentVolume; }
			set { currentVolume = Mathf.Clamp01(value); }
		}

		public AudioClip clip;
		public bool loop;

		// True from Play until Stop (a clip here has no length to run out).
		public bool isPlaying
		{
			get { return playing && CanPlay(); }
		}

		public void Play()
		{
			if (!CanPlay())
			{
				Debug.LogWarning("Can not play a disabled audio source");
				return;
			}
			playing = true;
			playCount++;
		}

		public void Stop()
		{
			playing = false;
		}

		public void PlayOneShot(AudioClip clip)
		{
			PlayOneShot(clip, 1f);
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (!CanPlay())
			{
				Debug.LogWarning("Can not play a disabled audio source");
				return;
			}
			playCount++;
		}

		bool CanPlay()
		{
			return enabled && gameObject != null && gameObject.activeInHierarchy;
		}
	}
}
