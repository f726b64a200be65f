/*
 * Compares items so that two all-digit strings order by numeric value, and anything else falls
 * back to case-insensitive comparison.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Text.RegularExpressions;

namespace CyraRa.Utility
{
	public class ItemNumberComparer : CaseInsensitiveComparer
	{
		/// <summary>
		/// 문자열의 경우 숫자로 변환해서 처리한다.
		/// </summary>
		public new int Compare( Object x, Object y ) 
		{
			int ret;
			decimal dx, dy;
			// Both must be digit-only and parse, so "10" sorts after "9" rather than before it.
			if((x is string) && isNumeric((string)x) && (y is string) && isNumeric((string)y)
				&& decimal.TryParse((string)x, NumberStyles.None, CultureInfo.InvariantCulture, out dx)
				&& decimal.TryParse((string)y, NumberStyles.None, CultureInfo.InvariantCulture, out dy))
			{
                ret = base.Compare(dx, dy);
			}
			else
			{
				ret = base.Compare(x, y);
			}

			return ret;
		} 
		
		/// <summary>
		/// 숫자만 존재하는가?
		/// </summary>
		private bool isNumeric( string value )
		{
			Regex rv = new Regex(@"^[\d]+$"); 
			// Empty strings fail the match, so they take the fallback comparison.
			return  !( rv.IsMatch(value) == false ); 
		}
	}
}
