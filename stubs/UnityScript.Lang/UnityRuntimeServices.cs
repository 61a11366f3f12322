// Stand-in for UnityScript's runtime helpers: late-bound calls and property reads by reflection,
// and the dynamic Array that UnityScript code keeps.
using System;
using System.Collections;
using Boo.Lang.Runtime;

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		public static object Invoke(object target, string name, object[] args, Type scriptBaseType) => RuntimeServices.Invoke(target, name, args);
		public static object GetProperty(object target, string name) => RuntimeServices.GetProperty(target, name);
		public static IEnumerator GetEnumerator(object o) => o is IEnumerable e ? e.GetEnumerator() : new object[] { o }.GetEnumerator();
		// Writes back a value changed while iterating; the array holds references, so nothing moves.
		public static void Update(IEnumerator e, object newValue) { }
	}

	public class Array : IEnumerable
	{
		readonly ArrayList items = new ArrayList();
		public void Add(object o) => items.Add(o);
		public IEnumerator GetEnumerator() => items.GetEnumerator();
	}
}
