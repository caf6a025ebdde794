// Stand-in for UnityScript.Lang.Array, Unity's JavaScript array, which can't be had here.
namespace UnityScript.Lang
{
	public class Array
	{
		System.Collections.Generic.List<object> items = new System.Collections.Generic.List<object>();

		public int length { get { return items.Count; } }
		/// <summary>
		/// Get only in this stub; UnityScript's Array can also be set by index.
		/// </summary>
		public object this[int index] { get { return items[index]; } }

		public void Add(object item)
		{
			items.Add(item);
		}

		public override string ToString()
		{
			return string.Join(",", items);
		}
	}
}
