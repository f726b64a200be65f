namespace yvZAnd2atd2Vlvum7W
{
    /// <summary>
    /// Stand-in for the obfuscator's string runtime: returns a neutral key built from the index
    /// alone ("s" + index). The hidden texts are not decoded.
    /// </summary>
    internal static class JA6Y3DCD1oc9aEIvdC
    {
        internal static string MMCUcaULF(int index)
        {
            return "s" + index;
        }
    }
}
