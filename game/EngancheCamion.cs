/*
 * Shows the attach button and sets permitirEnganchar while this coupling trigger touches a
 * trailer's and nothing is attached. Enganchar connects cfgJoint to engancheCamion, and
 * Desenganchar disconnects it.
 */
using UnityEngine;

[System.Serializable]
public class EngancheCamion : MonoBehaviour {
	
	public bool permitirEnganchar;
	public bool enganchado;
	
	public GUITexture guiEnganche;
	public Texture2D texturaEnganchar;
	public Texture2D texturatDesenganchar;
	
	public ConfigurableJoint cfgJoint;
	public Rigidbody engancheCamion;
	
	public void Start () {
		guiEnganche.enabled = false;
	}
	
	public void OnTriggerStay(Collider other){
		if (((this.collider.tag == "EngancheCamion") && (other.tag == "EngancheAcoplado")) && (!enganchado))
		{
			guiEnganche.enabled = true;
			guiEnganche.texture = texturaEnganchar;	
			permitirEnganchar = true;
		}		
	}
	
	public void OnTriggerExit (Collider other){
		if (((this.collider.tag == "EngancheCamion") && (other.tag == "EngancheAcoplado")) && (!enganchado))
		{
		guiEnganche.enabled = false;
		}
		// permitirEnganchar clears on any trigger exit, while the button hides only for a trailer
		// coupling.
		permitirEnganchar = false;
	}


	public void Enganchar (){		
		enganchado = true;
		cfgJoint.connectedBody = engancheCamion;
		guiEnganche.texture = texturatDesenganchar;
	}
	
	public void Desenganchar ()
	{
		enganchado = false;
		cfgJoint.connectedBody = null;
		
	}
}
