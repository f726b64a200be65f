#region Using directives

using System.Drawing.Imaging;

#endregion
