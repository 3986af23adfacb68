// Stand-in for UnityEngine.AudioSource (Unity engine): plays its clip silently; a clip that doesn't loop stops at its length.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public float pitch = 1;
		bool playing;
		float playTime;

		public bool isPlaying { get { return playing; } }

		public void Play()
		{
			playing = clip != null;
			playTime = 0;
		}

		public void Stop() { playing = false; }

		internal void Advance(float dt)
		{
			if (!playing) return;
			playTime += dt * pitch;
			if (!loop && playTime >= clip.length) playing = false;
		}
	}
}
