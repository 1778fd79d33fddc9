// Stand-in for Unity's AudioSource and AudioClip: nothing is heard; a source plays until stopped. Like Unity, a
// disabled or inactive source does not play.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		[System.NonSerialized] bool playing;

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
		}

		public void Stop()
		{
			playing = false;
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (!CanPlay())
				Debug.LogWarning("Can not play a disabled audio source");
		}

		bool CanPlay()
		{
			return enabled && gameObject != null && gameObject.activeInHierarchy;
		}
	}
}
