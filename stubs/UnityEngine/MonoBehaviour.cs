// Stands in for the Unity engine: MonoBehaviour (messages by name, Invoke, coroutines) and the yield instructions.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool m_Started;


		internal override bool OnEngineAwake() { return EngineLoop.Call(this, "Awake"); }
		internal override void OnEngineEnable(bool enable) { EngineLoop.Call(this, enable ? "OnEnable" : "OnDisable"); }
		internal override void OnEngineDestroy() { EngineLoop.Call(this, "OnDestroy"); }

		public void Invoke(string methodName, float time) { EngineLoop.s_Invokes.Add(new EngineLoop.Invocation { owner = this, method = methodName, due = Time.s_Time + time, rate = -1f }); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { EngineLoop.s_Invokes.Add(new EngineLoop.Invocation { owner = this, method = methodName, due = Time.s_Time + time, rate = repeatRate }); }
		public void CancelInvoke() { EngineLoop.s_Invokes.RemoveAll(i => ReferenceEquals(i.owner, this)); }
		public void CancelInvoke(string methodName) { EngineLoop.s_Invokes.RemoveAll(i => ReferenceEquals(i.owner, this) && i.method == methodName); }
		public bool IsInvoking() { return EngineLoop.s_Invokes.Exists(i => ReferenceEquals(i.owner, this)); }
		public bool IsInvoking(string methodName) { return EngineLoop.s_Invokes.Exists(i => ReferenceEquals(i.owner, this) && i.method == methodName); }

		public Coroutine StartCoroutine(IEnumerator routine) { return EngineLoop.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = EngineLoop.FindMethod(GetType(), methodName, value);
			if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			object r = m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null);
			return EngineLoop.StartCoroutine(this, r as IEnumerator, methodName);
		}
		public void StopCoroutine(string methodName) { EngineLoop.s_Coroutines.FindAll(c => ReferenceEquals(c.owner, this) && c.method == methodName).ForEach(c => c.done = true); }
		public void StopCoroutine(IEnumerator routine) { EngineLoop.s_Coroutines.FindAll(c => ReferenceEquals(c.owner, this) && c.routine == routine).ForEach(c => c.done = true); }
		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
		public void StopAllCoroutines() { EngineLoop.s_Coroutines.FindAll(c => ReferenceEquals(c.owner, this)).ForEach(c => c.done = true); }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string method;
		internal object wait;
		internal Coroutine waitOn;
		internal double resumeAt;
		internal int frame;
		internal bool done;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}
	public sealed class WaitForFixedUpdate : YieldInstruction { }
	public sealed class WaitForEndOfFrame : YieldInstruction { }
}
