namespace CyraRa.Utility
{
    /// <summary>
    /// Fixed texts of the product.
    /// </summary>
    public class CPStrings
    {
        public const string PRODUCTNAME = "CyraRa";

        private CPStrings()
        {
        }
    }
}
