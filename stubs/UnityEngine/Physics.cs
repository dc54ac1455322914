// Stand-in for the Unity engine: bodies and colliders that Engine's physics step moves and tests.
namespace UnityEngine
{
	public enum ForceMode
	{
		Impulse
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		internal Vector3? movePosition;

		// Every body has mass 1, so an impulse adds the force itself to the velocity.
		public void AddForce(Vector3 force, ForceMode mode)
		{
			velocity = velocity + force;
		}

		/// <summary>
		/// Takes effect on the next physics step.
		/// </summary>
		public void MovePosition(Vector3 position)
		{
			movePosition = position;
		}
	}

	public class Collider : Component
	{
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public class Collision
	{
		public ContactPoint[] contacts;
	}

	public struct ContactPoint
	{
		public Collider otherCollider;
	}
}
