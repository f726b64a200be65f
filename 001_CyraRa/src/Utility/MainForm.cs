using System;
using System.Windows.Forms;

namespace CyraRa.Utility
{
	/// <summary>
	/// The program's main window.
	/// </summary>
	public class MainForm : Form
	{
	}
}
