namespace QuasaVex.Editors.DateTimeAdv
{
	/// <summary>
	/// An input of a date-time editor that edits one part of the date or time.
	/// </summary>
	public interface IDateTimePartInput
	{
		/// <summary>
		/// The part of the date or time this input edits.
		/// </summary>
		eDateTimePart Part { get; }
	}
}
