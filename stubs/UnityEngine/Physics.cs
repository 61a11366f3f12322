// Stand-in for Unity's physics: colliders whose bounds come from their transforms, the
// CharacterController, Rigidbody, NavMeshAgent (moves straight toward its destination),
// Physics.Raycast against collider bounds, and OnTriggerEnter/OnTriggerExit sent to both
// objects each frame when a collider starts or stops overlapping a trigger.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		internal virtual Vector3 LocalSize => Vector3.one;
		internal virtual Vector3 LocalCenter => Vector3.zero;
		internal Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return new Bounds(transform.TransformPoint(LocalCenter), new Vector3(Math.Abs(s.x * LocalSize.x), Math.Abs(s.y * LocalSize.y), Math.Abs(s.z * LocalSize.z)));
			}
		}
		internal bool Live => enabled && !destroyed && go.activeInHierarchy;
	}
	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero, size = Vector3.one;
		internal override Vector3 LocalSize => size;
		internal override Vector3 LocalCenter => center;
	}
	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		internal override Vector3 LocalSize => Vector3.one * radius * 2;
	}
	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f, height = 2;
		internal override Vector3 LocalSize => new Vector3(radius * 2, Math.Max(height, radius * 2), radius * 2);
	}

	public class CharacterController : Collider
	{
		public float radius = 0.5f, height = 2;
		internal override Vector3 LocalSize => new Vector3(radius * 2, Math.Max(height, radius * 2), radius * 2);
		public Vector3 velocity { get; private set; }
		public bool isGrounded { get; private set; }
		// Moves by the motion; the ground is the plane y = 0 under the controller's feet, as a level floor is.
		public void Move(Vector3 motion)
		{
			Vector3 from = transform.position, to = from + motion;
			float feet = height * transform.lossyScale.y / 2;
			isGrounded = to.y - feet <= 0;
			if (isGrounded) to.y = feet;
			transform.position = to;
			velocity = Time.deltaTime > 0 ? (to - from) / Time.deltaTime : Vector3.zero;
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic, useGravity = true;
		public Vector3 velocity;
		public void AddForce(Vector3 f) { if (!isKinematic) velocity += f * Time.fixedDeltaTime; }
		internal void Step()
		{
			if (isKinematic || !go.activeInHierarchy) return;
			if (useGravity) velocity += Physics.gravity * Time.deltaTime;
			transform.position += velocity * Time.deltaTime;
		}
	}

	public class NavMeshAgent : Behaviour
	{
		public Vector3 destination;
		public float speed = 3.5f, angularSpeed = 120, acceleration = 8;
		internal void Step()
		{
			if (!isActiveAndEnabled) return;
			Vector3 from = transform.position, goal = new Vector3(destination.x, from.y, destination.z);
			if ((goal - from).sqrMagnitude > 1e-6f) transform.rotation = Quaternion.LookRotation(goal - from);
			transform.position = Vector3.MoveTowards(from, goal, speed * Time.deltaTime);
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();

		public static void IgnoreCollision(Collider a, Collider b, bool ignore) { if (ignore) ignored.Add((a, b)); else ignored.Remove((a, b)); }
		// Only solid contacts would use the layer matrix; triggers and rays don't, so nothing is kept.
		public static void IgnoreLayerCollision(int a, int b, bool ignore) { }
		static bool Ignored(Collider a, Collider b) => ignored.Contains((a, b)) || ignored.Contains((b, a));

		static IEnumerable<Collider> All() => Engine.objects.ToArray().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Collider>().Where(c => c.Live);

		internal static void Step()
		{
			foreach (Rigidbody rb in Engine.objects.ToArray().SelectMany(g => g.components).OfType<Rigidbody>().ToArray()) rb.Step();
			foreach (NavMeshAgent a in Engine.objects.ToArray().SelectMany(g => g.components).OfType<NavMeshAgent>().ToArray()) a.Step();
			Collider[] all = All().ToArray();
			var now = new HashSet<(Collider, Collider)>();
			foreach (Collider t in all.Where(c => c.isTrigger))
				foreach (Collider o in all)
					if (o != t && o.go != t.go && !(o.isTrigger && now.Contains((o, t))) && !Ignored(t, o) && t.bounds.Intersects(o.bounds)) now.Add((t, o));
			foreach (var pair in touching.Where(p => !now.Contains(p)).ToArray())
			{
				touching.Remove(pair);
				Send(pair, "OnTriggerExit");
			}
			foreach (var pair in now.Where(p => !touching.Contains(p)).ToArray())
			{
				touching.Add(pair);
				Send(pair, "OnTriggerEnter");
			}
		}

		// As in Unity, trigger messages reach disabled scripts too, so that they can enable themselves.
		static void Send((Collider trigger, Collider other) pair, string message)
		{
			foreach (MonoBehaviour mb in pair.trigger.go.components.OfType<MonoBehaviour>().ToArray())
				if (!mb.destroyed && mb.go.activeInHierarchy) Engine.Call(mb, message, pair.other);
			foreach (MonoBehaviour mb in pair.other.go.components.OfType<MonoBehaviour>().ToArray())
				if (!mb.destroyed && mb.go.activeInHierarchy) Engine.Call(mb, message, pair.trigger);
		}

		// The nearest enabled collider on the ray, the one it starts in and the "Ignore Raycast"
		// layer aside, as Unity's default layers do.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
		{
			hit = default;
			var ray = new Ray(origin, direction);
			float best = distance;
			foreach (Collider c in All())
			{
				if (c.go.layer == 2) continue;
				Bounds b = c.bounds;
				if (b.Contains(origin)) continue;
				if (b.IntersectRay(ray, out float d) && d <= best) { best = d; hit = new RaycastHit { collider = c }; }
			}
			return hit.collider != null;
		}
		internal static void Reset() { touching.Clear(); ignored.Clear(); gravity = new Vector3(0, -9.81f, 0); }
	}
}
