namespace WizardSupport
{
	/// <summary>
	/// A wizard page as kept in the page history (NameStack): the text the page shows.
	/// </summary>
	internal class PageState
	{
		private string pageText;

		public PageState(string pageText)
		{
			this.pageText = pageText;
		}

		public string GetPageText()
		{
			return pageText;
		}
	}
}
