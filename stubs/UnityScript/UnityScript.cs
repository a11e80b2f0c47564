// Small working replacement for the UnityScript and Boo types that the scripts use: the
// dynamic Array and Hash.
using System.Collections;

namespace UnityScript.Lang
{
	public class Array : CollectionBase
	{
		public int length { get { return Count; } }
		public object this[int index] { get { return List[index]; } set { List[index] = value; } }
		public int Push(object value) { List.Add(value); return Count; }
	}
}

namespace Boo.Lang
{
	public class Hash : Hashtable { }
}
