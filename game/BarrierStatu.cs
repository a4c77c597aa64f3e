/*
 * When a collider named Truck hits this object, it sets Barrier.gameStatu to true and destroys
 * itself.
 */
using UnityEngine;

[System.Serializable]
public class BarrierStatu : MonoBehaviour {
		
	public void Start () {
	
	}
	
	public void Update () {
	
	}
		
	public void OnCollisionEnter(Collision collision){
		
		if (collision.gameObject.name == "Truck"){
			Barrier.gameStatu = true;
			Destroy(this.gameObject);
		}
		
	}
    
}
