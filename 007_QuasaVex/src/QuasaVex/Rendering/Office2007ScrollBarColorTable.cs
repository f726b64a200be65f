using System.Runtime.CompilerServices;

namespace QuasaVex.Rendering
{
	/// <summary>
	/// Contains color table for the scrollbar in the control in different states.
	/// </summary>
	public class Office2007ScrollBarColorTable
	{
		/// <summary>
		/// Gets or sets the color table used when control is in default state.
		/// </summary>
		public Office2007ScrollBarStateColorTable Default;

		/// <summary>
		/// Gets or sets the color table used when control is in pressed state.
		/// </summary>
		public Office2007ScrollBarStateColorTable Pressed;

		/// <summary>
		/// Gets or sets the color table used when control is in mouse over control state.
		/// </summary>
		public Office2007ScrollBarStateColorTable MouseOverControl;

		/// <summary>
		/// Gets or sets the color table used when control is in mouse over state.
		/// </summary>
		public Office2007ScrollBarStateColorTable MouseOver;

		/// <summary>
		/// Gets or sets the color table used when control is in disabled state.
		/// </summary>
		public Office2007ScrollBarStateColorTable Disabled;

		/// <summary>
		/// Every state gets its own table instance. None of the five fields is null after
		/// construction, and changing one state's colours never affects another state.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Office2007ScrollBarColorTable()
		{
			this.Default = new Office2007ScrollBarStateColorTable();
			this.Pressed = new Office2007ScrollBarStateColorTable();
			this.MouseOverControl = new Office2007ScrollBarStateColorTable();
			this.MouseOver = new Office2007ScrollBarStateColorTable();
			this.Disabled = new Office2007ScrollBarStateColorTable();
		}
	}
}
