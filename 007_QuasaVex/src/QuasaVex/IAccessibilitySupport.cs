namespace QuasaVex
{
	/// <summary>
	/// A control that reports accessibility events for its items.
	/// </summary>
	public interface IAccessibilitySupport
	{
	}
}
