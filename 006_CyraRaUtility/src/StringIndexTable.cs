/// <summary>
/// Holds three static string-to-integer dictionaries, which stay null until assigned.
/// </summary>
internal class StringIndexTable
{
    internal static System.Collections.Generic.Dictionary<string, int>
        First,
        Second,
        Third;
}
