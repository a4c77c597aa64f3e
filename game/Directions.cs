/// <summary>
/// Declares two serializable values whose names match the strings RotableGui stores in trabado.
/// </summary>
[System.Serializable()]
public enum Directions
{
	derecha = 0,
	izquierda = 1
}
