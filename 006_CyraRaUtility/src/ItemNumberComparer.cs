using System;
using System.Collections;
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
			if((x is string) && isNumeric((string)x) && (y is string) && isNumeric((string)y))
			{
                // Digit strings outside int range throw OverflowException.
                ret = base.Compare(Convert.ToInt32(x), Convert.ToInt32(y));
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
			return  !( rv.IsMatch(value) == false ); 
		}
	}
}
