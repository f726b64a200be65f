using System.Globalization;

namespace QuasaVex.WinForms.Drawing
{
	/// <summary>
	/// Message texts of the drawing types, filled in with their arguments.
	/// </summary>
	internal static class SR
	{
		internal const string CornerRadiusConverterInvalidType = "{0} must be of type {1}.";
		internal const string CornerRadiusConverterParseFailed = "'{0}' is not a corner radius: give one or four numbers.";

		internal static string GetString(string name, params object[] args)
		{
			return string.Format(CultureInfo.CurrentCulture, name, args);
		}
	}
}
