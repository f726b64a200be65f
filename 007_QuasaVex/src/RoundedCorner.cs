/// <summary>
/// A corner of a rectangle that is drawn round.
/// </summary>
internal enum RoundedCorner
{
	TopLeft,
	TopRight,
	BottomLeft,
	BottomRight
}
