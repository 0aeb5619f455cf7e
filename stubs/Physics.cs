// Stand-in for Unity's physics (Collider, BoxCollider, CharacterController, Rigidbody, Collision,
// ControllerColliderHit, RaycastHit, Physics), plain: axis-aligned boxes, no rotation, no pushing
// apart; each step moves the rigidbodies and sends the enter messages of boxes that begin to overlap.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
	}

	/// <summary>The box is the position +- size x localScale / 2.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;

		internal Vector3 min { get { return transform.position - Vector3.Scale(size, transform.localScale) / 2; } }
		internal Vector3 max { get { return transform.position + Vector3.Scale(size, transform.localScale) / 2; } }
	}

	/// <summary>
	/// Here it is a box, and it gets OnControllerColliderHit when it begins to overlap a solid box;
	/// Unity's CharacterController is a capsule that reports hits only while its Move runs.
	/// </summary>
	public class CharacterController : BoxCollider
	{
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		public float mass = 1;

		/// <summary>One push over a 0.02 s step.</summary>
		public void AddForce(Vector3 force)
		{
			velocity += force * Time.deltaTime / mass;
		}
	}

	public class Collision
	{
		public Collider collider;

		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public class ControllerColliderHit : Collision
	{
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		internal static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

		static List<BoxCollider> Colliders()
		{
			return Engine.objects.Where(g => g.active).SelectMany(g => g.components.OfType<BoxCollider>()).ToList();
		}

		internal static void Step()
		{
			foreach (var body in Engine.objects.Where(g => g.active).Select(g => g.rigidbody).Where(b => b != null))
			{
				if (body.useGravity)
					body.velocity.y -= 9.81f * Time.deltaTime;
				body.transform.position += body.velocity * Time.deltaTime;
			}
			var colliders = Colliders();
			var now = new HashSet<(BoxCollider, BoxCollider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					BoxCollider a = colliders[i], b = colliders[j];
					if (!Overlap(a, b))
						continue;
					now.Add((a, b));
					if (!touching.Contains((a, b)))
						Enter(a, b);
				}
			touching = now;
		}

		static bool Overlap(BoxCollider a, BoxCollider b)
		{
			Vector3 aMin = a.min, aMax = a.max, bMin = b.min, bMax = b.max;
			for (int k = 0; k < 3; k++)
				if (aMax[k] <= bMin[k] || bMax[k] <= aMin[k])
					return false;
			return true;
		}

		static void Enter(BoxCollider a, BoxCollider b)
		{
			// These are sent for every newly overlapping pair, whereas Unity sends trigger and
			// collision messages only when at least one of the two carries a rigidbody or, for
			// triggers, a character controller.
			if (a.isTrigger || b.isTrigger)
			{
				Engine.Send(a.gameObject, "OnTriggerEnter", b);
				Engine.Send(b.gameObject, "OnTriggerEnter", a);
				return;
			}
			Engine.Send(a.gameObject, "OnCollisionEnter", new Collision { collider = b });
			Engine.Send(b.gameObject, "OnCollisionEnter", new Collision { collider = a });
			if (a is CharacterController)
				Engine.Send(a.gameObject, "OnControllerColliderHit", new ControllerColliderHit { collider = b });
			if (b is CharacterController)
				Engine.Send(b.gameObject, "OnControllerColliderHit", new ControllerColliderHit { collider = a });
		}

		/// <summary>
		/// The nearest box the ray enters within distance, skipping boxes that hold the origin.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit { distance = distance };
			direction = direction.normalized;
			foreach (var c in Colliders())
			{
				Vector3 min = c.min, max = c.max;
				float near = 0, far = hitInfo.distance;
				var inside = true;
				for (int k = 0; k < 3 && near <= far; k++)
				{
					inside &= origin[k] > min[k] && origin[k] < max[k];
					if (Math.Abs(direction[k]) < 1e-6f)
					{
						if (origin[k] < min[k] || origin[k] > max[k])
							near = float.MaxValue;
						continue;
					}
					float t1 = (min[k] - origin[k]) / direction[k], t2 = (max[k] - origin[k]) / direction[k];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (inside || near > far)
					continue;
				hitInfo = new RaycastHit { collider = c, distance = near };
			}
			return hitInfo.collider != null;
		}
	}
}
