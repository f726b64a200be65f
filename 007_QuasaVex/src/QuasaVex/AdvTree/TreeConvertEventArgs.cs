using System;
using System.Windows.Forms;

namespace QuasaVex.AdvTree
{
	/// <summary>
	/// A bound value to convert for display.
	/// </summary>
	public class TreeConvertEventArgs : ConvertEventArgs
	{
		public TreeConvertEventArgs(object value, Type desiredType) : base(value, desiredType)
		{
		}
	}
}
