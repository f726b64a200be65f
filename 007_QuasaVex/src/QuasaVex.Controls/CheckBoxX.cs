using System;
using System.Windows.Forms;

namespace QuasaVex.Controls
{
	/// <summary>
	/// Check box of the controls library.
	/// </summary>
	public class CheckBoxX : CheckBox
	{
	}
}
