namespace CyraRa.Core
{
	/// <summary>
	/// A store kept in a folder of a rewritable medium (local disk, share, removable disk): it
	/// lives in a folder named kStoreRoot under the destination the user picked.
	/// </summary>
	public class RewritableFileStore2
	{
		/// <summary>
		/// Name of the store's own folder; a destination must not lie inside one.
		/// </summary>
		public static string kStoreRoot = "CyraRa.Store";
	}
}
