namespace QuasaVex
{
	/// <summary>How a bar's grab handle is drawn.</summary>
	public enum eGrabHandleStyle
	{
		None,
		Single,
		Double,
		DoubleThin,
		DoubleFlat,
		Dotted,
		Stripe,
		StripeFlat,
		CaptionTaskPane,
		CaptionDotted,
		Caption,
		ResizeHandle,
		Office2003,
		Office2003SingleDot
	}
}
