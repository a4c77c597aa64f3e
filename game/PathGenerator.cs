/// <summary>
/// Declares five small serializable enums for list states, graph types, path smoothing, plane
/// orientation and a patrol/chase state, the last one internal to the assembly.
/// </summary>
[System.Serializable()]
public enum _ListState
{
	Unassigned = 0,
	Open = 1,
	Close = 2,
}

[System.Serializable()]
public enum _GraphType
{
	Line = 0,
	Grid = 1,
	AGrid = 2
}
[System.Serializable()]
public enum _PathSmoothing
{
	None = 0,
	LOS = 1,
	Mean = 2,
	MeanLOS = 3
}
[System.Serializable()]
public enum _Orientation
{
	XZ = 0,
	XY = 1
}

[System.Serializable()]
internal enum _State
{
	Patroling = 0,
	Chasing = 1
}
