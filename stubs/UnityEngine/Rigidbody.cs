// Stand-in for UnityEngine.Rigidbody (Unity engine): a body of mass 1 moved by its velocities each physics step and damped
// by drag. No gravity and no contacts: contacts come from the host.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float drag;
		public bool freezeRotation;
		public bool isKinematic;
		public RigidbodyConstraints constraints;
		public float maxAngularVelocity = 7;

		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }

		static float Scale(ForceMode mode) { return mode == ForceMode.Impulse ? 1 : Engine.FrameTime; }

		void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) { velocity += force * Scale(mode); }
		public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) { angularVelocity += torque * Scale(mode); }

		public void AddForceAtPosition(Vector3 force, Vector3 point, ForceMode mode = ForceMode.Force)
		{
			AddForce(force, mode);
			AddTorque(Vector3.Cross(point - position, force), mode);
		}

		/// <summary>Pushes away from the point, with a force that falls to zero at the radius.</summary>
		public void AddExplosionForce(float force, Vector3 explosionPosition, float radius)
		{
			Vector3 away = position - explosionPosition;
			float distance = away.magnitude;
			if (distance < radius) AddForce(away.normalized * force * (1 - distance / radius));
		}

		internal void Step(float dt)
		{
			if (isKinematic) return;
			if (freezeRotation) angularVelocity = Vector3.zero;
			if (angularVelocity.magnitude > maxAngularVelocity) angularVelocity = angularVelocity.normalized * maxAngularVelocity;
			position += velocity * dt;
			float turn = angularVelocity.magnitude * dt * 57.29578f;
			if (turn > 0) rotation = Quaternion.AngleAxis(turn, angularVelocity) * rotation;
			velocity *= Mathf.Clamp01(1 - drag * dt);
		}
	}
}
