/*
 * Drives the truck each physics step from the GUI controls. Engine RPM comes from the front
 * wheels' average rpm times the current gear ratio, and ShiftGears picks a gear from it. The
 * middle wheels get drive and brake torque from the pedals, and the front wheels steer from
 * volante. Reverse comes from palancaCambios, not from a gear. Triggers and collisions call
 * levelManager.Win or GameOver.
 */
using UnityEngine;

[System.Serializable]
public class CamionManejo : MonoBehaviour {
	public LevelManager levelManager;
	
	public Transform CenterOfMass;
	
	public RotableGui volante;
	public PedalAcelerador pedalAcelerador;
	public PedalFreno pedalFreno;
	public PalancaCambios palancaCambios;
	
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider MiddleLeftWheel;
	public WheelCollider MiddleRightWheel;

	
	// changer
	public AudioClip CrashSound;
	
	// transmission variables
	public float[] GearRatio;
	public int CurrentGear = 0;
	public  int MaxSpeedFwd = 6;
	public  int MaxSpeedRev = 3;
	
	// engine
	public  float EngineTorque = 230.0f;
	public  float MaxEngineRPM = 3000.0f;
	public  float MinEngineRPM = 1000.0f;
	
	//brakes	
	public  float BrakeTorque = 1000.0f;
	
	private float EngineRPM = 0.0f;
	
	
	// car status
	public bool AttachedTrailer;

	public void Start () {
		this.rigidbody.centerOfMass = CenterOfMass.localPosition;
	}
	
	public void FixedUpdate () {
		// CLUTCH
		
		EngineRPM = (FrontLeftWheel.rpm + FrontRightWheel.rpm)/2 * GearRatio[CurrentGear];
		
		ShiftGears();
		
		//AUDIO
		this.audio.pitch = Mathf.Abs(EngineRPM / MaxEngineRPM) + 1;
		// Pitch is 1 plus |RPM/MaxEngineRPM|, capped at 2; an RPM of 1500 against 3000 gives 1.5.
		if ( this.audio.pitch > 2 )
			this.audio.pitch = 2.0f;
		
		// THE DRIVING PART BEGIN!
		
		//FORWARD
		if(!palancaCambios.palancaReversa)
		{
			// A larger gear ratio gives less torque: with 230 and ratio 4, a forward of 1 gives
			// 57.5.
			MiddleLeftWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear]) * pedalAcelerador.forward;
			MiddleRightWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear]) * pedalAcelerador.forward;
			// Above the speed cap, drive is cut to zero for this step and comes back once speed
			// drops.
			if(this.rigidbody.velocity.magnitude > MaxSpeedFwd) {
				MiddleLeftWheel.motorTorque = 0;
				MiddleRightWheel.motorTorque = 0;
			}
		}
		
		//REVERSE
		if(palancaCambios.palancaReversa)
		{
			MiddleLeftWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear]) * pedalAcelerador.forward * -1;
			MiddleRightWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear]) * pedalAcelerador.forward * -1;
			if(this.rigidbody.velocity.magnitude > MaxSpeedRev) {
				MiddleLeftWheel.motorTorque = 0;
				MiddleRightWheel.motorTorque = 0;
			}
		}
		
		//BRAKING
		MiddleLeftWheel.brakeTorque = BrakeTorque * pedalFreno.brake;
		MiddleRightWheel.brakeTorque = BrakeTorque * pedalFreno.brake;
	
		//COASTING
		if(pedalAcelerador.forward == 0 && pedalFreno.brake == 0) {	// natural driving resistance when player hits neither accel nor brake
			MiddleLeftWheel.brakeTorque = 50;
			MiddleRightWheel.brakeTorque = 50;
		}

		//TURNING
		FrontLeftWheel.steerAngle = -volante.angle/5;
		FrontRightWheel.steerAngle = -volante.angle/5;	
		
		// This comes after braking and coasting, so full BrakeTorque overrides both once the game
		// ends.
		if (LevelManager.gameEnded == true)
		{
			MiddleLeftWheel.brakeTorque = BrakeTorque;
			MiddleRightWheel.brakeTorque = BrakeTorque;
			
		}
		
	}
	
	/// <summary>
	/// Upshift takes the lowest gear that keeps the front-left rpm under MaxEngineRPM. Downshift
	/// takes the highest gear that keeps it above MinEngineRPM. If no gear fits, the gear stays.
	/// </summary>
	public void ShiftGears() {
		  if ( EngineRPM >= MaxEngineRPM ) {
		     int AppropriateGear = CurrentGear;
		     for ( int i = 0; i < GearRatio.Length; i ++ ) {
		        if ( FrontLeftWheel.rpm * GearRatio[i] < MaxEngineRPM ) {
		           AppropriateGear = i;
		           break;
		        }
		     }
		   
		     CurrentGear = AppropriateGear;
		  }
		 
		  if ( EngineRPM <= MinEngineRPM ) {
		     int AppropriateGear = CurrentGear;
		     for ( int j = GearRatio.Length-1; j >= 0; j -- ) {
		        if ( FrontLeftWheel.rpm * GearRatio[j] > MinEngineRPM ) {
		           AppropriateGear = j;
		           break;
		        }
		     }
		   
		     CurrentGear = AppropriateGear;
		  }
	}
	
	public void OnTriggerStay(Collider other) {
		if(other.name == "WinPoint"){
			// A win needs the truck almost stopped inside WinPoint, plus AttachedTrailer when
			// requireTrailerToWin is set.
			if ((this.rigidbody.velocity.magnitude < 0.001f) && (!LevelManager.gameEnded))
			{
				
				if (levelManager.requireTrailerToWin)
				{
					if (AttachedTrailer)
					{
						levelManager.Win();
					}
				}
				else
				{
					levelManager.Win();
				}
			}
		}
	}
	
	public void OnCollisionEnter(Collision collision) {
		// Any hit other than Ground or Acoplado while the game runs plays CrashSound and ends the
		// game.
		if (collision.collider.name != "Ground" && collision.collider.name != "Acoplado" && !LevelManager.gameEnded)
		{
			this.audio.PlayOneShot(CrashSound);
			levelManager.GameOver("Oh no, you have crashed!");
		}
	}
}
