/*
 * Declares the product edition codes, whose values are fixed and not contiguous.
 */
using ProfMan;

namespace CyraRa.Utility.Security
{
    public enum enumProductType
    {
        standard = 11,
        profressional = 15,
        enterprise = 28,
        cloud = 76
    }
}
