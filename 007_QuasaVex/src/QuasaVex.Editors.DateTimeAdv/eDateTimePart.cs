namespace QuasaVex.Editors.DateTimeAdv
{
	/// <summary>
	/// The part of a date or time that an input of a date-time editor edits.
	/// </summary>
	public enum eDateTimePart
	{
		DayOfYear
	}
}
