// Stand-in for UnityEngine.Animation (Unity engine): clips by name that play in scaled time and end at their length.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string firstClip;

		public AnimationState this[string clipName] { get { return states[clipName]; } }

		public void AddClip(AnimationClip clip, string newName)
		{
			states[newName] = new AnimationState { length = clip.length };
			if (firstClip == null) firstClip = newName;
		}

		public bool isPlaying { get { foreach (AnimationState s in states.Values) if (s.playing) return true; return false; } }

		public bool Play() { return Play(firstClip); }

		/// <summary>Plays the clip and stops the others; a clip that has ended starts again from 0.</summary>
		public bool Play(string clipName)
		{
			foreach (KeyValuePair<string, AnimationState> s in states) s.Value.playing = s.Key == clipName;
			AnimationState state = states[clipName];
			if (state.time >= state.length) state.time = 0;
			return true;
		}

		public void Stop()
		{
			foreach (AnimationState s in states.Values) { s.playing = false; s.time = 0; }
		}

		internal void Advance(float dt)
		{
			foreach (AnimationState s in states.Values)
			{
				if (!s.playing) continue;
				s.time += dt * s.speed;
				if (s.time >= s.length) s.playing = false;
			}
		}

		internal override void Cloned()
		{
			Dictionary<string, AnimationState> own = new Dictionary<string, AnimationState>();
			foreach (KeyValuePair<string, AnimationState> s in states)
				own[s.Key] = new AnimationState { time = s.Value.time, speed = s.Value.speed, length = s.Value.length, playing = s.Value.playing };
			states = own;
		}
	}
}
