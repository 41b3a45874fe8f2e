// Stand-ins for Unity's Animator, AudioSource and TextMesh. Clips are missing art: an Animator
// only keeps its current state, bools and speed (the host sends a clip's events), a placeholder
// audio clip lasts one second, and nothing is drawn or played.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		internal int hash;

		public int nameHash { get { return hash; } }
	}

	public class Animator : Behaviour
	{
		internal string state = "";
		internal Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public float speed = 1;

		public void Play(string stateName)
		{
			state = stateName;
		}

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo { hash = StringToHash("Base Layer." + state) };
		}

		internal override void CopyTo(Component copy)
		{
			((Animator)copy).bools = new Dictionary<string, bool>(bools);
		}

		public static int StringToHash(string name)
		{
			uint h = 2166136261;
			foreach (char c in name) h = (h ^ c) * 16777619;
			return (int)h;
		}
	}

	public class AudioClip : Object
	{
		internal float length = 1;
	}

	public class AudioSource : Behaviour
	{
		float until = -1;

		public AudioClip clip { get; set; }

		public bool isPlaying { get { return Time.now < until; } }

		public void Play()
		{
			if (clip != null) until = Time.now + clip.length;
		}

		public void PlayOneShot(AudioClip clip)
		{
			if (clip != null) until = Math.Max(until, Time.now + clip.length);
		}

		public void Stop()
		{
			until = -1;
		}
	}

	public static class AudioListener
	{
		public static float volume { get; set; } = 1;
	}

	public class TextMesh : Component
	{
		public string text { get; set; }
		public Color color { get; set; }
	}
}
