namespace QuasaVex
{
	public partial class ButtonItem
	{
		private bool m_CheckOnClick;

		/// <summary>
		/// Makes a click toggle Checked.
		/// </summary>
		public void SetCheckOnClick(bool checkOnClick)
		{
			m_CheckOnClick = checkOnClick;
		}

		public override void RaiseClick()
		{
			if (m_CheckOnClick && Enabled)
				Checked = !Checked;
			base.RaiseClick();
		}
	}
}
