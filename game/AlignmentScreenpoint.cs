/// <summary>
/// Names the eight screen anchors that RotableGui.UpdateSettings turns into corner or edge-midpoint
/// pixels.
/// </summary>
[System.Serializable()]
public enum AlignmentScreenpoint
{
	TopLeft = 0,
	TopMiddle = 1,
	TopRight = 2,
	LeftMiddle = 3,
	RightMiddle = 4,
	BottomLeft = 5,
	BottomMiddle = 6,
	BottomRight = 7
}
