using System;

namespace QuasaVex 
{
	/// <summary>
	/// Provides data for SideBarPanelItem rendering events.
	/// </summary>
	public class SideBarPanelItemRendererEventArgs : EventArgs
	{
		/// <summary>
		/// Button that raised the event.
		/// </summary>
		public readonly SideBarPanelItem SideBarPanelItem;
		/// <summary>
		/// Gets the graphics object used to paint the button.
		/// </summary>
		public System.Drawing.Graphics Graphics;
		/// <summary>
		/// Left null by the constructor. It has to be assigned separately by any code that needs
		/// paint arguments.
		/// </summary>
		internal ItemPaintArgs PaintArgs = null;
		/// <summary>
		/// Creates a new instance of the SideBarPanelItemRendererEventArgs class.
		/// </summary>
		/// <param name="sideBarPanelItem">Button that raised the paint event.</param>
		/// <param name="graphics">Graphics object used to paint the button.</param>
		public SideBarPanelItemRendererEventArgs(SideBarPanelItem sideBarPanelItem, System.Drawing.Graphics graphics)
		{
			// Every field is reset before the arguments are assigned, so PaintArgs always starts
			// out null.
			SideBarPanelItem=null;
			Graphics=null;
			PaintArgs=null;
			SideBarPanelItem=sideBarPanelItem;
			Graphics=graphics;
		}
	}
}
