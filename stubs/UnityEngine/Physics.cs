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
		public PhysicMaterial material;
		public Rigidbody attachedRigidbody => GetComponent<Rigidbody>();
		internal virtual Vector3 LocalSize => Vector3.one;
		internal virtual Vector3 LocalCenter => Vector3.zero;
		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return new Bounds(transform.TransformPoint(LocalCenter), new Vector3(Math.Abs(s.x * LocalSize.x), Math.Abs(s.y * LocalSize.y), Math.Abs(s.z * LocalSize.z)));
			}
		}
		internal bool Live => enabled && !destroyed && go.activeInHierarchy;
	}
	public class PhysicMaterial : Object { }
	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero, size = Vector3.one;
		internal override Vector3 LocalSize => size;
		internal override Vector3 LocalCenter => center;
	}
	public class SphereCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;
		internal override Vector3 LocalSize => Vector3.one * radius * 2;
		internal override Vector3 LocalCenter => center;
	}
	public class CapsuleCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f, height = 2;
		internal override Vector3 LocalSize => new Vector3(radius * 2, Math.Max(height, radius * 2), radius * 2);
		internal override Vector3 LocalCenter => center;
	}
	public class MeshCollider : Collider { public bool convex; public Mesh sharedMesh; }

	[Flags] public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }
	public class CharacterController : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f, height = 2;
		internal override Vector3 LocalSize => new Vector3(radius * 2, Math.Max(height, radius * 2), radius * 2);
		internal override Vector3 LocalCenter => center;
		public float slopeLimit = 45, stepOffset = 0.3f, skinWidth = 0.08f;
		public Vector3 velocity { get; private set; }
		public bool isGrounded { get; private set; }
		public CollisionFlags collisionFlags { get; private set; }
		// Moves by the motion; the ground is the plane y = 0 under the controller's feet, as a level floor is.
		public CollisionFlags Move(Vector3 motion)
		{
			Vector3 from = transform.position, to = from + motion;
			float feet = height * transform.lossyScale.y / 2 - center.y;
			CollisionFlags flags = CollisionFlags.None;
			if (to.y - feet <= Physics.groundLevel) { to.y = Physics.groundLevel + feet; flags |= CollisionFlags.Below; }
			transform.position = to;
			velocity = Time.deltaTime > 0 ? (to - from) / Time.deltaTime : Vector3.zero;
			isGrounded = (flags & CollisionFlags.Below) != 0;
			return collisionFlags = flags;
		}
		public bool SimpleMove(Vector3 speed) { Move((speed + Physics.gravity) * Time.deltaTime); return isGrounded; }
	}

	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
	public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }
	public class Rigidbody : Component
	{
		public bool isKinematic, useGravity = true, detectCollisions = true;
		public float mass = 1, drag, angularDrag = 0.05f;
		public Vector3 velocity, angularVelocity;
		public RigidbodyConstraints constraints;
		public void AddForce(Vector3 f) => AddForce(f, ForceMode.Force);
		public void AddForce(Vector3 f, ForceMode mode)
		{
			if (isKinematic) return;
			velocity += mode == ForceMode.Impulse ? f / mass : mode == ForceMode.VelocityChange ? f : mode == ForceMode.Acceleration ? f * Time.fixedDeltaTime : f / mass * Time.fixedDeltaTime;
		}
		public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z));
		public void AddRelativeForce(Vector3 f) => AddForce(transform.TransformDirection(f));
		public void AddTorque(Vector3 t) => angularVelocity += t / mass * Time.fixedDeltaTime;
		public void MovePosition(Vector3 p) => transform.position = p;
		public void Sleep() { velocity = Vector3.zero; }
		public void WakeUp() { }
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
		public float speed = 3.5f, angularSpeed = 120, acceleration = 8, stoppingDistance, radius = 0.5f, height = 2, baseOffset;
		public bool updateRotation = true, updatePosition = true, autoBraking = true, isStopped;
		public Vector3 velocity { get; private set; }
		public float remainingDistance => Vector3.Distance(transform.position, destination);
		public bool SetDestination(Vector3 d) { destination = d; return true; }
		public void Stop() { isStopped = true; }
		public void Resume() { isStopped = false; }
		public void Warp(Vector3 p) { transform.position = p; destination = p; }
		internal void Step()
		{
			if (!isActiveAndEnabled || isStopped) { velocity = Vector3.zero; return; }
			Vector3 from = transform.position, goal = new Vector3(destination.x, from.y, destination.z);
			if (Vector3.Distance(from, goal) <= stoppingDistance) { velocity = Vector3.zero; return; }
			Vector3 to = Vector3.MoveTowards(from, goal, speed * Time.deltaTime);
			if (updateRotation && (goal - from).sqrMagnitude > 1e-6f) transform.rotation = Quaternion.LookRotation(goal - from);
			transform.position = to;
			velocity = Time.deltaTime > 0 ? (to - from) / Time.deltaTime : Vector3.zero;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point, normal;
		public float distance;
		public Transform transform => collider?.transform;
		public Rigidbody rigidbody => collider?.attachedRigidbody;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		internal static float groundLevel = 0;
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
		static readonly HashSet<(int, int)> ignoredLayers = new HashSet<(int, int)>();

		public static void IgnoreCollision(Collider a, Collider b) => IgnoreCollision(a, b, true);
		public static void IgnoreCollision(Collider a, Collider b, bool ignore) { if (ignore) ignored.Add((a, b)); else ignored.Remove((a, b)); }
		public static void IgnoreLayerCollision(int a, int b) => IgnoreLayerCollision(a, b, true);
		public static void IgnoreLayerCollision(int a, int b, bool ignore) { if (ignore) ignoredLayers.Add((Math.Min(a, b), Math.Max(a, b))); else ignoredLayers.Remove((Math.Min(a, b), Math.Max(a, b))); }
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
				if (pair.Item1.go != null && pair.Item2.go != null) Send(pair, "OnTriggerExit");
			}
			foreach (var pair in now.Where(p => !touching.Contains(p)).ToArray())
			{
				touching.Add(pair);
				Send(pair, "OnTriggerEnter");
			}
			foreach (var pair in touching.ToArray()) if (now.Contains(pair)) Send(pair, "OnTriggerStay");
		}

		// As in Unity, trigger messages reach disabled scripts too, so that they can enable themselves.
		static void Send((Collider trigger, Collider other) pair, string message)
		{
			foreach (MonoBehaviour mb in pair.trigger.go.components.OfType<MonoBehaviour>().ToArray())
				if (!mb.destroyed && mb.go.activeInHierarchy) Engine.Call(mb, message, pair.other, true);
			foreach (MonoBehaviour mb in pair.other.go.components.OfType<MonoBehaviour>().ToArray())
				if (!mb.destroyed && mb.go.activeInHierarchy) Engine.Call(mb, message, pair.trigger, true);
		}

		// Unity's default: every layer but "Ignore Raycast".
		public const int DefaultRaycastLayers = ~(1 << 2);
		public static bool Raycast(Vector3 origin, Vector3 direction) => Raycast(origin, direction, out _, Mathf.Infinity, DefaultRaycastLayers);
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance) => Raycast(origin, direction, out _, distance, DefaultRaycastLayers);
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance, int layerMask) => Raycast(origin, direction, out _, distance, layerMask);
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) => Raycast(origin, direction, out hit, Mathf.Infinity, DefaultRaycastLayers);
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance) => Raycast(origin, direction, out hit, distance, DefaultRaycastLayers);
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance) => Raycast(ray.origin, ray.direction, out hit, distance, DefaultRaycastLayers);
		public static bool Raycast(Ray ray, out RaycastHit hit) => Raycast(ray.origin, ray.direction, out hit, Mathf.Infinity, DefaultRaycastLayers);
		// The nearest enabled collider on the ray, the ray's own starting collider aside.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance, int layerMask)
		{
			hit = default;
			var ray = new Ray(origin, direction);
			float best = distance;
			foreach (Collider c in All())
			{
				if ((layerMask & (1 << c.go.layer)) == 0) continue;
				Bounds b = c.bounds;
				if (b.Contains(origin)) continue;
				if (b.IntersectRay(ray, out float d) && d <= best) { best = d; hit = new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d), normal = -ray.direction }; }
			}
			return hit.collider != null;
		}
		internal static void Reset() { touching.Clear(); ignored.Clear(); ignoredLayers.Clear(); gravity = new Vector3(0, -9.81f, 0); groundLevel = 0; }
	}
}
