// Stands in for the Unity engine: Animation (clips by name, wrap modes, states), Animator, and audio that prints `sound: NAME`.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using LitJson;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	// blank clips last one second; a missing clip's data file, Resources/<path>.json where one ships, gives its length and events
	public sealed class AnimationClip : Object
	{
		internal AnimationEvent[] m_Events = new AnimationEvent[0];
		public AnimationClip() { length = 1f; frameRate = 30f; }
		public float length { get; internal set; }
		public float frameRate { get; set; }
		public WrapMode wrapMode { get; set; }
		internal void LoadData(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
			if (!File.Exists(file)) return;
			JsonData d = JsonMapper.ToObject(File.ReadAllText(file));
			length = float.Parse(d["length"].ToJson(), CultureInfo.InvariantCulture);
			m_Events = JsonMapper.ToObject<AnimationEvent[]>(d["events"].ToJson());
		}
	}

	// at its time in the clip, the animated object receives functionName(stringParameter)
	public sealed class AnimationEvent
	{
		public float time { get; set; }
		public string functionName { get; set; }
		public string stringParameter { get; set; }
	}

	public sealed class AnimationState : TrackedReference
	{
		internal AnimationClip m_Clip;
		internal string m_Name;
		internal AnimationState() { speed = 1f; weight = 1f; }
		public AnimationClip clip { get { return m_Clip; } }
		public string name { get { return m_Name; } set { m_Name = value; } }
		public bool enabled { get; set; }
		public float weight { get; set; }
		public WrapMode wrapMode { get; set; }
		public float time { get; set; }
		public float speed { get; set; }
		public int layer { get; set; }
		public float length { get { return m_Clip != null ? m_Clip.length : 1f; } }
		public float normalizedTime { get { return time / length; } set { time = value * length; } }
		internal AnimationState Copy() { return (AnimationState)MemberwiseClone(); }
	}

	public sealed class Animation : Behaviour, IEnumerable
	{
		List<AnimationState> m_States = new List<AnimationState>();
		public Animation() { playAutomatically = true; }
		public AnimationClip clip { get; set; }
		public bool playAutomatically { get; set; }
		public WrapMode wrapMode { get; set; }
		public bool isPlaying { get { return m_States.Exists(s => s.enabled); } }
		public AnimationState this[string name] { get { return m_States.Find(s => s.name == name); } }
		public IEnumerator GetEnumerator() { return m_States.ToArray().GetEnumerator(); }

		public void AddClip(AnimationClip clip, string newName)
		{
			RemoveClip(newName);
			m_States.Add(new AnimationState { m_Clip = clip, m_Name = newName, wrapMode = clip != null ? clip.wrapMode : WrapMode.Default });
		}
		public void RemoveClip(string clipName) { m_States.RemoveAll(s => s.name == clipName); }
		public void RemoveClip(AnimationClip clip) { m_States.RemoveAll(s => s.m_Clip == clip); }

		// a name with no clip gets a blank one (missing art)
		AnimationState State(string name)
		{
			AnimationState s = this[name];
			if (s == null) { AddClip(clip != null && clip.name == name ? clip : Resources.Load<AnimationClip>("Animation/" + name), name); s = this[name]; }
			return s;
		}
		string DefaultName()
		{
			// a placeholder's default clip is missing art: a blank one
			if (clip == null && m_GameObject.m_Placeholder) clip = new AnimationClip { name = m_GameObject.name };
			if (clip == null) return null;
			AnimationState s = m_States.Find(x => x.m_Clip == clip);
			return s != null ? s.name : clip.name;
		}
		public bool Play() { return Play(PlayMode.StopSameLayer); }
		public bool Play(PlayMode mode) { string n = DefaultName(); return n != null && Play(n, mode); }
		public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }
		// as Unity: a state already playing goes on without rewinding
		public bool Play(string animation, PlayMode mode)
		{
			AnimationState s = State(animation);
			// mode and layers are never read: every other state stops and rewinds, where Unity's
			// StopSameLayer stops only states on the same layer.
			foreach (AnimationState o in m_States) if (o != s) { o.enabled = false; o.time = 0f; }
			if (!s.enabled) s.time = s.speed < 0f ? s.length : 0f;
			s.enabled = true;
			// Always true, because State gives an unknown name a loaded or blank clip; Unity
			// returns false when no animation of that name can be found.
			return true;
		}
		/// <summary>
		/// Every CrossFade form switches at once and ignores fadeLength, where Unity fades the new
		/// state in over that time.
		/// </summary>
		public void CrossFade(string animation) { Play(animation); }
		public void CrossFade(string animation, float fadeLength) { Play(animation); }
		public void CrossFade(string animation, float fadeLength, PlayMode mode) { Play(animation, mode); }
		public void Blend(string animation) { State(animation).enabled = true; }
		/// <summary>
		/// targetWeight and fadeLength are ignored: the state is only enabled and its weight left
		/// as it is, where Unity blends it toward targetWeight.
		/// </summary>
		public void Blend(string animation, float targetWeight) { Blend(animation); }
		public void Blend(string animation, float targetWeight, float fadeLength) { Blend(animation); }
		public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.enabled; }
		public void Stop() { foreach (AnimationState s in m_States) { s.enabled = false; s.time = 0f; } }
		public void Stop(string name) { AnimationState s = this[name]; if (s != null) { s.enabled = false; s.time = 0f; } }

		internal override bool OnEngineAwake() { if (playAutomatically && clip != null) Play(); return true; }
		internal override void OnEngineUpdate()
		{
			foreach (AnimationState s in m_States.ToArray())
			{
				if (!s.enabled) continue;
				float from = s.time;
				s.time += Time.deltaTime * s.speed;
				WrapMode w = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode;
				// Only Default and Once states stop at the clip's end; Loop, PingPong and
				// ClampForever states run on with time growing, so their events fire again on each
				// pass, whereas Unity plays PingPong backward and holds ClampForever on its last
				// frame.
				bool ends = (w == WrapMode.Default || w == WrapMode.Once) && (s.time >= s.length || s.time < 0f);
				if (s.m_Clip != null && s.m_Clip.length > 0f) SendEvents(s.m_Clip, from, ends ? s.length + 1E-4f : s.time);
				if (ends) { s.enabled = false; s.time = 0f; }
			}
		}
		internal override void AfterClone() { m_States = m_States.ConvertAll(s => s.Copy()); }
		// the clip's events passed from one time to the next, on each pass of a looping state, sent to this object
		void SendEvents(AnimationClip c, float from, float to)
		{
			foreach (AnimationEvent e in c.m_Events)
				for (float t = e.time + Mathf.Floor(from / c.length) * c.length; t < to; t += c.length)
					if (t >= from) SendMessage(e.functionName, e.stringParameter);
		}
	}

	public sealed class Animator : Behaviour
	{
		Dictionary<string, object> m_Params = new Dictionary<string, object>();
		public Animator() { speed = 1f; }
		public float speed { get; set; }
		internal string m_State;
		public void Play(string stateName) { m_State = stateName; }
		/// <summary>
		/// The layer and normalizedTime are ignored, and CrossFade below switches at once with no
		/// transition; only the state name is kept.
		/// </summary>
		public void Play(string stateName, int layer) { m_State = stateName; }
		public void Play(string stateName, int layer, float normalizedTime) { m_State = stateName; }
		public void CrossFade(string stateName, float transitionDuration) { m_State = stateName; }
		public void SetFloat(string name, float value) { m_Params[name] = value; }
		public float GetFloat(string name) { object v; return m_Params.TryGetValue(name, out v) ? (float)v : 0f; }
	}

	// blank sounds last one second
	public sealed class AudioClip : Object
	{
		AudioClip() { length = 1f; frequency = 44100; channels = 1; }
		public float length { get; internal set; }
		public int frequency { get; internal set; }
		public int channels { get; internal set; }
	}


	public sealed class AudioSource : Behaviour
	{
		bool m_Playing;
		float m_OneShotLeft;
		public AudioSource() { volume = 1f; pitch = 1f; playOnAwake = true; priority = 128; minDistance = 1f; maxDistance = 500f; }
		public AudioClip clip { get; set; }
		public float volume { get; set; }
		public float pitch { get; set; }
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool playOnAwake { get; set; }
		public int priority { get; set; }
		public float minDistance { get; set; }
		public float maxDistance { get; set; }
		public float time { get; set; }
		public bool isPlaying { get { return isActiveAndEnabled && (m_Playing || m_OneShotLeft > 0f); } }

		public void Play()
		{
			if (clip == null) return;
			if (!mute) EngineLoop.Output("sound: " + clip.name);
			m_Playing = true;
			time = 0f;
		}
		/// <summary>
		/// The delay is ignored and the sound starts at once; Unity waits before playing.
		/// </summary>
		public void Play(ulong delay) { Play(); }
		public void PlayDelayed(float delay) { Play(); }
		public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (clip == null) return;
			if (!mute) EngineLoop.Output("sound: " + clip.name);
			m_OneShotLeft = Mathf.Max(m_OneShotLeft, clip.length);
		}
		public void Stop() { m_Playing = false; m_OneShotLeft = 0f; time = 0f; }
		public void Pause() { m_Playing = false; }

		internal override bool OnEngineAwake() { if (playOnAwake) Play(); return true; }
		internal override void OnEngineEnable(bool enable) { if (!enable) Stop(); }
		// sound runs in real time, not scaled by Time.timeScale
		internal override void OnEngineUpdate()
		{
			float dt = EngineLoop.FrameTime;
			m_OneShotLeft = Mathf.Max(0f, m_OneShotLeft - dt);
			if (!m_Playing || clip == null) return;
			time += dt * Mathf.Abs(pitch);
			if (time < clip.length) return;
			if (loop) time -= clip.length;
			else { m_Playing = false; time = 0f; }
		}
	}
}
