/*
 * Defines how a tab background's color blend is applied.
 */
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;

internal enum BlendMode {
	None,
	Interpolated,
	Segmented
}
