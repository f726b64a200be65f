namespace QuasaVex
{
	/// <summary>Handles the change of the selected tab.</summary>
	public delegate void SelectedTabChangedEventHandler(object sender, TabStripTabChangedEventArgs e);

	/// <summary>Handles the coming change of the selected tab; the change can be cancelled.</summary>
	public delegate void SelectedTabChangingEventHandler(object sender, TabStripTabChangingEventArgs e);

	/// <summary>Handles a tab moved to another position.</summary>
	public delegate void TabMovedEventHandler(object sender, TabStripTabMovedEventArgs e);

	/// <summary>Handles a user action on the strip (close, navigate); the action can be cancelled.</summary>
	public delegate void UserActionEventHandler(object sender, TabStripActionEventArgs e);

	/// <summary>Handles the measuring of a tab; the handler may replace its size.</summary>
	public delegate void MeasureTabItemEventHandler(object sender, MeasureTabItemEventArgs e);

	/// <summary>Handles the painting of a tab.</summary>
	public delegate void RenderTabItemEventHandler(object sender, RenderTabItemEventArgs e);
}
