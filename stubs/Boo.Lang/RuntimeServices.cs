// Stand-in for the Boo runtime that UnityScript's converted code calls: late-bound property
// access, equality and addition done by reflection, as the real runtime does them.
using System;
using System.Globalization;
using System.Reflection;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase;

		public static object SetProperty(object target, string name, object value)
		{
			if (target == null) throw new NullReferenceException("Object reference not set: cannot set '" + name + "'");
			Type t = target.GetType();
			PropertyInfo p = t.GetProperty(name, Members);
			if (p != null && p.CanWrite) { p.SetValue(target, Coerce(value, p.PropertyType)); return value; }
			FieldInfo f = t.GetField(name, Members);
			if (f != null) { f.SetValue(target, Coerce(value, f.FieldType)); return value; }
			throw new MissingMemberException(t.Name, name);
		}

		public static object GetProperty(object target, string name)
		{
			if (target == null) throw new NullReferenceException("Object reference not set: cannot get '" + name + "'");
			Type t = target.GetType();
			PropertyInfo p = t.GetProperty(name, Members);
			if (p != null && p.CanRead) return p.GetValue(target);
			FieldInfo f = t.GetField(name, Members);
			if (f != null) return f.GetValue(target);
			throw new MissingMemberException(t.Name, name);
		}

		public static object Invoke(object target, string name, object[] args)
		{
			if (target == null) throw new NullReferenceException("Object reference not set: cannot call '" + name + "'");
			// A Type as the target calls that type's static method, as UnityScript's Application.LoadLevel(...) does.
			Type type = target as Type ?? target.GetType();
			MethodInfo[] candidates = Array.FindAll(type.GetMethods(target is Type ? BindingFlags.Static | BindingFlags.Public | BindingFlags.IgnoreCase : Members),
				m => string.Equals(m.Name, name, StringComparison.OrdinalIgnoreCase) && m.GetParameters().Length == args.Length);
			// The overload whose parameters take the arguments as they are wins over one that needs a conversion.
			Array.Sort(candidates, (x, y) => Fits(y, args).CompareTo(Fits(x, args)));
			foreach (MethodInfo m in candidates)
			{
				ParameterInfo[] ps = m.GetParameters();
				object[] a = new object[args.Length];
				try { for (int i = 0; i < a.Length; i++) a[i] = Coerce(args[i], ps[i].ParameterType); }
				catch (FormatException) { continue; }
				return m.Invoke(target is Type ? null : target, a);
			}
			throw new MissingMethodException(target.GetType().Name, name);
		}

		static int Fits(MethodInfo m, object[] args)
		{
			ParameterInfo[] ps = m.GetParameters();
			int n = 0;
			for (int i = 0; i < ps.Length; i++) if (args[i] == null || ps[i].ParameterType.IsInstanceOfType(args[i])) n++;
			return n;
		}

		internal static object Coerce(object value, Type to)
		{
			if (value == null || to.IsInstanceOfType(value)) return value;
			if (value is IConvertible && (to.IsPrimitive || to == typeof(decimal) || to == typeof(string))) return Convert.ChangeType(value, to, CultureInfo.InvariantCulture);
			return value;
		}

		static bool IsNumber(object o) => o is int || o is float || o is double || o is long || o is short || o is byte || o is decimal;

		public static bool EqualityOperator(object a, object b)
		{
			if (a is UnityEngine.Object || b is UnityEngine.Object) return (a as UnityEngine.Object) == (b as UnityEngine.Object);
			if (a == null || b == null) return a == null && b == null;
			if (IsNumber(a) && IsNumber(b)) return Convert.ToDouble(a) == Convert.ToDouble(b);
			return a.Equals(b);
		}

		public static float UnboxSingle(object o) => Convert.ToSingle(o, CultureInfo.InvariantCulture);

		// UnityScript's + on a string: the other side joins it as text.
		public static string op_Addition(string a, object b) => a + Str(b);
		public static string op_Addition(string a, string b) => a + b;
		static string Str(object o) => o is float f ? f.ToString(CultureInfo.InvariantCulture) : o is double d ? d.ToString(CultureInfo.InvariantCulture) : o?.ToString() ?? "";
	}
}
