/// <summary>
/// Declares four serializable enum values, numbered consecutively from 0 to 3.
/// </summary>
[System.Serializable()]
public enum Boton
{
	menu = 0,
	repetir = 1,
	siguiente = 2,
	leaderboard = 3
}
