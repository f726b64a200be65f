namespace yvZAnd2atd2Vlvum7W
{
    /// <summary>
    /// Stand-in for the obfuscator's string runtime: the neutral key of StringLookup.Get. The
    /// hidden texts are not decoded.
    /// </summary>
    internal static class JA6Y3DCD1oc9aEIvdC
    {
        internal static string MMCUcaULF(int index)
        {
            return CyraRa.Utility.StringLookup.Get(index);
        }
    }
}
