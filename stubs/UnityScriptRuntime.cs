// Stand-in for the UnityScript runtime (Boo.Lang.Runtime, UnityScript.Lang) that the converted GameManager calls.
using System;
using System.Collections;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, string rhs) => lhs + rhs;

		public static object Coerce(object value, Type toType) => toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType);
	}
}

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		// Walks a list by place, so that Update can write a value back at the enumerator's place.
		class LijstLoper : IEnumerator
		{
			internal readonly IList lijst;
			internal int plek = -1;

			internal LijstLoper(IList lijst) { this.lijst = lijst; }
			public bool MoveNext() => ++plek < lijst.Count;
			public object Current => lijst[plek];
			public void Reset() => plek = -1;
		}

		public static IEnumerator GetEnumerator(object obj) => obj is IList l ? new LijstLoper(l) : ((IEnumerable)obj).GetEnumerator();

		public static void Update(IEnumerator e, object newValue)
		{
			if (e is LijstLoper l)
				l.lijst[l.plek] = newValue;
		}
	}
}
