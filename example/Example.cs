// The path library's example: smooths the path given on the command line.
//   dotnet run --project example -- METHOD x,y,z x,y,z ...
// METHOD names a _PathSmoothing (None, LOS, Mean, MeanLOS); the one walkable area spans X and Z from 0 to 10.
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityScript.Lang;

public static class Example
{
	public static void Main(string[] args)
	{
		if (args.Length < 2)
		{
			System.Console.WriteLine("usage: METHOD x,y,z x,y,z ...");
			return;
		}
		NodeGeneratorJS generator = new GameObject("NodeGenerator").AddComponent<NodeGeneratorJS>();
		generator.areas = new Area[] { new Area(0, 0, 10, 10) };

		_PathSmoothing method = (_PathSmoothing)System.Enum.Parse(typeof(_PathSmoothing), args[0], true);
		Array path = new Array();
		foreach (string point in args.Skip(1))
		{
			float[] c = point.Split(',').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
			path.Add(new Vector3(c[0], c[1], c[2]));
		}

		System.Console.WriteLine("Key nodes: " + string.Join(" ", PathSmoothing.GetKeyNodes(path).ToArray()));
		Array smoothed = PathSmoothing.SmoothPath(new Array(path), method);
		System.Console.WriteLine("Smoothed (" + method + "): " + string.Join(" ", smoothed.ToArray()));
		DebugDraw.PathPointSquare(smoothed, generator.gridSize, 1);
	}
}
