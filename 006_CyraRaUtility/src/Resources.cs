namespace CyraRa.Utility
{
    /// <summary>
    /// Texts of the utility library's own messages.
    /// </summary>
    internal class Resources
    {
        internal static string SpecialPathIdNotFound
        {
            get { return "Special path id not found: {0}"; }
        }

        private Resources()
        {
        }
    }
}
