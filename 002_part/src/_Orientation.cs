using UnityEngine;

public enum _Orientation { XZ, XY }
