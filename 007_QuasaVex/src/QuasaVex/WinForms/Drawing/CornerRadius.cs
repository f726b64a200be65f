using System;


namespace QuasaVex.WinForms.Drawing
{
	/// <summary>
	/// A corner radius structure usable with many controls.
	/// </summary>
	public struct CornerRadius
	{
		/// <summary>Top left corner</summary>
		public int TopLeft;
		/// <summary>Top right corner</summary>
		public int TopRight;
		/// <summary>Bottom right corner</summary>
		public int BottomRight;
		/// <summary>Bottom left corner</summary>
		public int BottomLeft;

		/// <summary>
		/// Constructs with equal radius for each corner.
		/// </summary>
		/// <param name="all">Radius for all corners</param>
		public CornerRadius(int all) :
			this(all, all)
		{ }

		/// <summary>
		/// Constructs with equal horizontal and vertical radius for each corner.
		/// </summary>
		/// <param name="left">Left radius</param>
		/// <param name="right">Right radius</param>
		public CornerRadius(int left, int right) :
			this(left, right, right, left)
		{ }

		/// <summary>
		/// Constructs with horizontal and vertical radius for each corner.
		/// </summary>
		/// <param name="upperLeft">Upper-left horizontal radius</param>
		/// <param name="upperRight">Upper-right horizontal radius</param>
		/// <param name="lowerRight">Lower-right horizontal radius</param>
		/// <param name="lowerLeft">Lower-left horizontal radius</param>
		public CornerRadius(int upperLeft, int upperRight, int lowerRight, int lowerLeft)
		{
			// The fields are set in the same top-left, top-right, bottom-right, bottom-left order
			// that FormatCornerRadius writes and ParseCornerRadius reads, so a value keeps its
			// corners through a round trip as text.
			TopLeft = upperLeft;
			TopRight = upperRight;
			BottomRight = lowerRight;
			BottomLeft = lowerLeft;
		}

		/// <summary>
		/// Generates a radius string.
		/// </summary>
		/// <returns>		
		/// Generated string uses the current thread's Culture's NumberStyles.
		/// </returns>
		/// <seealso cref="CornerRadiusConverter.ParseCornerRadius(String, System.Globalization.CultureInfo)"/>
		/// <seealso cref="IFormattable.ToString(String, IFormatProvider)"/>
		/// <seealso cref="CornerRadiusConverter.ConvertTo(System.ComponentModel.ITypeDescriptorContext, System.Globalization.CultureInfo, object, Type)"/>
		public override string ToString()
		{
			// The result depends on the current culture: where the decimal separator is a comma,
			// the corners are joined with ';' instead of ','.
			return ToString(System.Globalization.CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Generates a radius string.
		/// </summary>
		/// <param name="cultureInfo">
		/// CultureInfo that defines how thru separates a radius tuples. 
		/// </param>
		/// <returns>
		/// Generated string uses <paramref name="cultureInfo">cultureInfo's</paramref> 
		/// NumberStyles.
		/// </returns>
		/// <seealso cref="CornerRadiusConverter.ParseCornerRadius(String, System.Globalization.CultureInfo)"/>
		/// <seealso cref="IFormattable.ToString(String, IFormatProvider)"/>
		/// <seealso cref="CornerRadiusConverter.ConvertTo(System.ComponentModel.ITypeDescriptorContext, System.Globalization.CultureInfo, object, Type)"/>
		public string ToString(System.Globalization.CultureInfo cultureInfo)
		{
			// The output always lists all four corners, even when they are equal, so new
			// CornerRadius(4) formats as "4,4,4,4" under an invariant culture.
			return CornerRadiusConverter.FormatCornerRadius(this, cultureInfo);
		}
	}
}
