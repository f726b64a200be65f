/*
 * Counts how often each key has been added, and keeps only keys whose count is above zero.
 */
using System.Runtime.CompilerServices;
using System.Collections;

namespace ReferenceCounting
{
	[System.Reflection.DefaultMember("Item")]
	internal class ReferenceCounter
	{
		Hashtable counts = null;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ReferenceCounter()
		{
			counts = new Hashtable();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Increment(object key)
		{
			// An absent key reads as 0, so the first Increment stores 1.
			counts[key] = GetCount(key) + 1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int Decrement(object key)
		{
			int value = GetCount(key) - 1;
			// A count of 1 drops to 0, so the key is removed and 0 is returned. An absent key
			// gives -1 and stays absent.
			if(value > 0)
			{
				counts[key] = value;

				return value;
			}
			else
			{
				counts.Remove(key);

				return value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetCount(object key)
		{
			int value = counts.ContainsKey(key) ? (int)counts[key] : 0;

			return value;
		}
	}
}
