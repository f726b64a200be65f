namespace CyraRa.Utility
{
    /// <summary>
    /// Stand-in for the program's hidden string table: returns a neutral key built from the
    /// index alone ("s" + index). The hidden texts are not decoded.
    /// </summary>
    public static class StringLookup
    {
        public static string Get(int index)
        {
            return "s" + index;
        }
    }
}
