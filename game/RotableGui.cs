/*
 * Draws a texture rotated to follow SteeringWheel.angle, in edit mode too. UpdateSettings turns
 * the chosen AlignmentScreenpoint into a pixel point, adds relativePosition and lays the rect
 * around it with the rect's centre as pivot. On each GUI event, OnGUI rejects an angle jump over
 * 240 degrees by keeping the previous angle and naming the side in trabado, which SteeringWheel
 * reads back. It then rotates the GUI matrix, draws the texture and restores the matrix.
 */
using UnityEngine;

[System.Serializable()]
[ExecuteInEditMode()]
public class RotableGui : MonoBehaviour 
{
	public SteeringWheel steeringWheelScript;
	public Texture2D texture;
	public Color color = Color.white;
	public float angle= 0.0f;
	public Vector2 size = new Vector2(256, 256);
	private bool rotating = false;
	private float initialMouseAngle = 0;
	
	
	public AlignmentScreenpoint ScreenpointToAlign = AlignmentScreenpoint.TopLeft;
	
	
	public Vector2 relativePosition = new Vector2(0, 0);
	
   
    private Vector2 pos = new Vector2(0, 0);
    private Rect rect;
    private Vector2 pivot;

    public string trabado = string.Empty;
	
	public void Start()
	{
		UpdateSettings();
	}
	
	public void UpdateSettings()
	{

		Vector2 screenpoint = new Vector2(0, 0);
				
		AlignmentScreenpoint a = ScreenpointToAlign;
		if( a == AlignmentScreenpoint.TopLeft)
			screenpoint = new Vector2(0, 0);
		else if( a == AlignmentScreenpoint.TopMiddle)
			screenpoint = new Vector2(Screen.width / 2, 0);
		else if( a == AlignmentScreenpoint.TopRight)
			screenpoint = new Vector2(Screen.width, 0);
		else if( a == AlignmentScreenpoint.LeftMiddle)
			screenpoint = new Vector2(0, Screen.height / 2);
		else if( a == AlignmentScreenpoint.RightMiddle)
			screenpoint = new Vector2(Screen.width, Screen.height / 2);
		else if( a == AlignmentScreenpoint.BottomLeft)
			screenpoint = new Vector2(0, Screen.height);
		else if( a == AlignmentScreenpoint.BottomMiddle)
			screenpoint = new Vector2(Screen.width / 2, Screen.height);
		else if( a == AlignmentScreenpoint.BottomRight)
			screenpoint = new Vector2(Screen.width, Screen.height);
		
		pos = screenpoint + relativePosition;	
		
		// With size 256, the rect starts 76.8 px left of and 179.2 px above pos, so pos sits 30%
		// across and 70% down.
		rect = new Rect( pos.x - (size.x * 0.3f), pos.y - (size.y * 0.7f), size.x, size.y );
		
		pivot = new Vector2(rect.xMin + rect.width * 0.5f, rect.yMin + rect.height * 0.5f);
		
	}
	
	public void OnGUI()
	{
        float prevAngle = angle;
        angle = -steeringWheelScript.angle;

        trabado = null;

        // Example: prevAngle 170 and a new angle of -100 give a drop of 270, which is over 240, so
        // trabado becomes derecha and the angle stays at 170.
        if (!((prevAngle - angle) <= 240))
        {
            trabado = "derecha";
            angle = prevAngle;  
        }

        if (!((angle - prevAngle) <= 240))
        {
            trabado = "izquierda";
            angle = prevAngle;  
        }


		if(Application.isEditor)
		UpdateSettings();
		
		// Restoring the saved matrix keeps the rotation from reaching later GUI drawing.
		Matrix4x4 matrixBackup = GUI.matrix;

        GUIUtility.RotateAroundPivot(-angle, pivot);

		GUI.color = color;
		GUI.DrawTexture( rect, texture);
		GUI.matrix = matrixBackup;

				
	} 
}
