// Stand-in for the Unity engine's physics: Physics.Raycast against 3D colliders, and a plain 2D
// step (Rigidbody2D, the joints, the colliders, Collision2D). Forces, impulses and torques change
// velocities; bodies joined by a joint move together at their shared, mass-weighted velocity;
// positions and rotations advance by velocity. There is no gravity and no collision detection:
// the contacts come from the host through Physics2D (ground, strike, trigger).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public class Collider : Component
	{
	}

	public static class Physics
	{
		/// <summary>
		/// The nearest active object ahead of the ray (along +z) with a Collider whose x/y rectangle
		/// (position, localScale) holds the ray's x and y.
		/// </summary>
		public static bool Raycast (Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit ();
			float nearest = float.MaxValue;
			foreach (GameObject o in Engine.SceneObjects) {
				Collider c = o.GetComponent<Collider> ();
				Vector3 p = o.transform.position, s = o.transform.localScale;
				if (c == null || !o.activeInHierarchy || p.z < ray.origin.z || p.z - ray.origin.z >= nearest) {
					continue;
				}
				if (Mathf.Abs (ray.origin.x - p.x) <= Mathf.Abs (s.x) / 2f && Mathf.Abs (ray.origin.y - p.y) <= Mathf.Abs (s.y) / 2f) {
					nearest = p.z - ray.origin.z;
					hitInfo.transform = o.transform;
				}
			}
			return hitInfo.transform != null;
		}
	}

	public enum ForceMode2D
	{
		Force,
		Impulse
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		/// <summary>Degrees per second about z.</summary>
		public float angularVelocity;
		public float mass = 1f;
		public bool isKinematic;
		public bool fixedAngle;
		internal Vector2 force, impulse;
		internal float torque;

		public void AddForce (Vector2 force, ForceMode2D mode = ForceMode2D.Force)
		{
			if (mode == ForceMode2D.Impulse) {
				impulse += force;
			} else {
				this.force += force;
			}
		}

		public void AddTorque (float torque)
		{
			this.torque += torque;
		}
	}

	public class Collider2D : Behaviour
	{
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
	}

	public class Joint2D : Behaviour
	{
		public Rigidbody2D connectedBody;
		public bool enableCollision;
	}

	public class AnchoredJoint2D : Joint2D
	{
		public Vector2 connectedAnchor;
	}

	public class HingeJoint2D : AnchoredJoint2D
	{
	}

	public struct JointTranslationLimits2D
	{
		public float min, max;
	}

	public class SliderJoint2D : AnchoredJoint2D
	{
		public bool useLimits;
		public JointTranslationLimits2D limits;
	}

	public class SpringJoint2D : AnchoredJoint2D
	{
		public float frequency;
	}

	public struct ContactPoint2D
	{
		public Vector2 point, normal;
	}

	public class Collision2D
	{
		public GameObject gameObject;
		public Collider2D collider;
		public ContactPoint2D[] contacts;
		public Vector2 relativeVelocity;
	}

	/// <summary>The 2D step, and the host's side of contacts.</summary>
	public static class Physics2D
	{
		static readonly HashSet<GameObject> grounded = new HashSet<GameObject> ();
		static readonly List<System.Action> contacts = new List<System.Action> ();
		static GameObject ground;

		internal static void Reset ()
		{
			grounded.Clear ();
			contacts.Clear ();
		}

		/// <summary>The object rests on flat ground (a stay message each step, normal up) or leaves it (an exit message).</summary>
		public static void SetGround (GameObject go, bool on)
		{
			if (ground == null) {
				ground = Striker ("Ground", "Ground");
			}
			if (on) {
				grounded.Add (go);
			} else if (grounded.Remove (go)) {
				contacts.Add (() => Engine.SendToObject (go, "OnCollisionExit2D", Contact (go, ground, Vector2.zero)));
			}
		}

		/// <summary>In the next step, an object tagged tag strikes go at that relative velocity.</summary>
		public static void Strike (GameObject go, string tag, Vector2 relativeVelocity)
		{
			GameObject other = Striker (tag, tag);
			contacts.Add (() => Engine.SendToObject (go, "OnCollisionEnter2D", Contact (go, other, relativeVelocity)));
		}

		/// <summary>In the next step, other enters (or leaves) go's trigger.</summary>
		public static void Trigger (GameObject go, GameObject other, bool enter)
		{
			contacts.Add (() => {
				Engine.SendToObject (go, enter ? "OnTriggerEnter2D" : "OnTriggerExit2D", other.GetComponent<Collider2D> ());
				Engine.SendToObject (go, enter ? "OnTriggerEnter" : "OnTriggerExit", other.GetComponent<Collider> ());
			});
		}

		static GameObject Striker (string name, string tag)
		{
			GameObject other = Engine.Prefab (name);
			other.tag = tag;
			other.AddComponent<Collider2D> ();
			return other;
		}

		static Collision2D Contact (GameObject go, GameObject other, Vector2 relativeVelocity)
		{
			ContactPoint2D point = new ContactPoint2D ();
			point.point = go.transform.position;
			point.normal = new Vector2 (0f, 1f);
			Collision2D c = new Collision2D ();
			c.gameObject = other;
			c.collider = other.GetComponent<Collider2D> ();
			c.contacts = new ContactPoint2D[] { point };
			c.relativeVelocity = relativeVelocity;
			return c;
		}

		internal static void Simulate (float dt)
		{
			List<Rigidbody2D> bodies = Engine.components.OfType<Rigidbody2D> ().Where (b => !b.destroyed && b.gameObject.activeInHierarchy).ToList ();
			Dictionary<Rigidbody2D, Rigidbody2D> group = new Dictionary<Rigidbody2D, Rigidbody2D> ();
			foreach (Rigidbody2D b in bodies) {
				if (!b.isKinematic) {
					// The turning inertia is taken as the mass.
					b.velocity += (b.force * dt + b.impulse) / b.mass;
					b.angularVelocity += b.torque / b.mass * Mathf.Rad2Deg * dt;
					group [b] = b;
				}
				b.force = Vector2.zero;
				b.impulse = Vector2.zero;
				b.torque = 0f;
			}
			foreach (Joint2D j in Engine.components.OfType<Joint2D> ()) {
				Rigidbody2D a = j.GetComponent<Rigidbody2D> (), b = j.connectedBody;
				if (j.enabled && !j.destroyed && a != null && b != null && group.ContainsKey (a) && group.ContainsKey (b)) {
					group [Root (group, a)] = Root (group, b);
				}
			}
			foreach (var members in group.Keys.GroupBy (b => Root (group, b))) {
				float mass = members.Sum (b => b.mass);
				Vector2 momentum = Vector2.zero;
				foreach (Rigidbody2D b in members) {
					momentum += b.velocity * b.mass;
				}
				foreach (Rigidbody2D b in members) {
					b.velocity = momentum / mass;
				}
			}
			foreach (Rigidbody2D b in bodies) {
				b.transform.position += (Vector3)(b.velocity * dt);
				if (b.fixedAngle) {
					b.angularVelocity = 0f;
				} else {
					Vector3 e = b.transform.rotation.eulerAngles;
					b.transform.rotation = Quaternion.Euler (e.x, e.y, e.z + b.angularVelocity * dt);
				}
			}

			foreach (GameObject go in grounded.ToArray ()) {
				Engine.SendToObject (go, "OnCollisionStay2D", Contact (go, ground, Vector2.zero));
			}
			System.Action[] now = contacts.ToArray ();
			contacts.Clear ();
			foreach (System.Action a in now) {
				a ();
			}
		}

		static Rigidbody2D Root (Dictionary<Rigidbody2D, Rigidbody2D> group, Rigidbody2D b)
		{
			while (group [b] != b) {
				b = group [b];
			}
			return b;
		}
	}
}
