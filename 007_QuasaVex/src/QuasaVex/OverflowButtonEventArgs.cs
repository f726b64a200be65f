using System;

namespace QuasaVex
{
	/// <summary>
	/// Provides data for events that involve an overflow button.
	/// </summary>
	public class OverflowButtonEventArgs : EventArgs
	{
		private ButtonItem obUnderlyingValue=null;

		/// <summary>
		/// Initializes a new instance of the OverflowButtonEventArgs class.
		/// </summary>
		public OverflowButtonEventArgs(ButtonItem ob):base()
		{
			// The button is stored as given; a null argument is not rejected and is later returned
			// as null.
			this.obUnderlyingValue=ob;
		}

		/// <summary>
		/// Returns the overflow button.
		/// </summary>
		public QuasaVex.ButtonItem OverflowButton
		{
			get
			{
				return this.obUnderlyingValue;
			}
		}
	}
}
