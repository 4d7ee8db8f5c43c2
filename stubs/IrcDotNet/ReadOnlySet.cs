// Stand-in for the IrcDotNet client library, which NuGet here does not serve: the read-only
// set it hands out for a channel user's modes.
using System.Collections.Generic;

namespace IrcDotNet.Common.Collections
{
	public class ReadOnlySet<T>
	{
		private readonly ISet<T> set;

		public ReadOnlySet(ISet<T> set)
		{
			this.set = set;
		}

		public int Count
		{
			get { return set.Count; }
		}

		public bool Contains(T item)
		{
			return set.Contains(item);
		}
	}
}
