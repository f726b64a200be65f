using System.Collections;
using QuasaVex;

namespace Shortcuts
{
	/// <summary>
	/// The items that answer one shortcut, by item id.
	/// </summary>
	internal class ShortcutBucket
	{
		public readonly eShortcut Shortcut;
		public readonly Hashtable Items = new Hashtable();

		public ShortcutBucket(eShortcut shortcut)
		{
			Shortcut = shortcut;
		}
	}
}
