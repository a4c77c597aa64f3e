// Stand-in for the UnityScript runtime that the scripts use (UnityScript.Lang, Boo.Lang).
using System;
using System.Collections;

namespace UnityScript.Lang
{
	public class Array : ArrayList
	{
		public Array() { }
		public Array(ICollection items) : base(items) { }

		public int length { get { return Count; } }

		public System.Array ToBuiltin(Type type) { return ToArray(type); }
	}
}

namespace Boo.Lang
{
	public interface ICallable
	{
		object Call(object[] args);
	}
}
