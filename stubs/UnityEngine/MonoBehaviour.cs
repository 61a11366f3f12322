// Stand-in for Unity's MonoBehaviour, coroutines and Invoke: the scripting surface the game's
// components derive from. The frame that drives them is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string methodName;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal float waitUntil;
		internal Coroutine waitFor;
		internal bool done;

		// Runs until the next yield that waits; false once the coroutine has ended.
		internal bool Step()
		{
			while (stack.Count > 0)
			{
				if (waitFor != null) { if (!waitFor.done) return true; waitFor = null; }
				if (waitUntil > Time.time) return true;
				IEnumerator e = stack.Peek();
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception x) { Debug.LogException(x); stack.Clear(); done = true; return false; }
				if (done) return false;
				if (!more) { stack.Pop(); continue; }
				object y = e.Current;
				if (y is WaitForSeconds w) { waitUntil = Time.time + w.seconds; return true; }
				if (y is Coroutine c) { if (!c.done) { waitFor = c; return true; } continue; }
				if (y is IEnumerator nested) { stack.Push(nested); continue; }
				return true;
			}
			done = true;
			return false;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public static void print(object message) => Debug.Log(message);

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.Start(this, routine, null);
		public Coroutine StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);
		public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
		public Coroutine StartCoroutine(string methodName, object value)
		{
			var m = Engine.FindMethod(GetType(), methodName);
			if (m == null || m.ReturnType != typeof(IEnumerator)) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			object r = m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
			return r is IEnumerator e ? Engine.Start(this, e, methodName) : null;
		}
		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in Engine.coroutines.Where(c => c.owner == this && c.methodName == methodName)) c.done = true;
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, at = Time.time + time, repeat = repeatRate });
	}
}
