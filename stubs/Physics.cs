// Stand-in for Unity's physics, sound and animation (UnityEngine): plain data that the host sets
// where a physics engine would compute it.
namespace UnityEngine
{
	public class Collider : Component { }

	public class WheelCollider : Collider
	{
		public float rpm, motorTorque, brakeTorque, steerAngle;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, centerOfMass;
	}

	public class ConfigurableJoint : Component
	{
		public Rigidbody connectedBody;
	}

	public class Collision
	{
		public Collider collider;

		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public struct RaycastHit { }

	public static class Physics
	{
		// There is no physics world, so nothing is ever hit.
		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			return false;
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public float pitch = 1;
		public AudioClip played;

		public void PlayOneShot(AudioClip clip) { played = clip; }
	}

	public class Animation : Component
	{
		public string playing;

		public void Play(string animation) { playing = animation; }
		public void Stop() { playing = null; }
	}
}
