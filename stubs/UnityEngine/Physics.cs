// Stands in for the Unity engine: bounds-only physics (colliders, raycasts, rigidbodies, trigger and collision messages) and NavMeshAgent.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }
	public enum RigidbodyInterpolation { None = 0, Interpolate = 1, Extrapolate = 2 }
	public enum PhysicMaterialCombine { Average = 0, Multiply = 1, Minimum = 2, Maximum = 3 }
	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
		FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
	}

	public class PhysicMaterial : Object
	{
		public PhysicMaterial() { }
		public PhysicMaterial(string name) { this.name = name; }
		public float dynamicFriction { get; set; }
		public float staticFriction { get; set; }
		public float bounciness { get; set; }
		public PhysicMaterialCombine frictionCombine { get; set; }
		public PhysicMaterialCombine bounceCombine { get; set; }
	}

	public struct RaycastHit
	{
		internal Collider m_Collider;
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public float distance { get; set; }
		public Collider collider { get { return m_Collider; } }
		public Transform transform { get { return m_Collider != null ? m_Collider.transform : null; } }
		public Rigidbody rigidbody { get { return m_Collider != null ? m_Collider.attachedRigidbody : null; } }
	}

	public struct ContactPoint
	{
		internal Collider m_Other;
		public Vector3 point { get; internal set; }
		public Vector3 normal { get; internal set; }
		public Collider otherCollider { get { return m_Other; } }
	}

	public class Collision
	{
		internal Collider m_Other;
		internal ContactPoint[] m_Contacts;
		public Collider collider { get { return m_Other; } }
		public GameObject gameObject { get { return m_Other.gameObject; } }
		public Transform transform { get { return m_Other.transform; } }
		public Rigidbody rigidbody { get { return m_Other.attachedRigidbody; } }
		public ContactPoint[] contacts { get { return m_Contacts; } }
	}

	public abstract class Collider : Component
	{
		bool m_Enabled = true;
		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		public bool isTrigger { get; set; }
		public PhysicMaterial sharedMaterial { get; set; }
		public PhysicMaterial material { get { return sharedMaterial; } set { sharedMaterial = value; } }
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.m_Parent) { Component r = t.m_GameObject.Find(typeof(Rigidbody)); if (r != null) return (Rigidbody)r; }
				return null;
			}
		}
		internal abstract Bounds LocalBounds();
		// the world box around the local bounds
		public Bounds bounds
		{
			get
			{
				Bounds l = LocalBounds(), w = new Bounds(transform.TransformPoint(l.center), Vector3.zero);
				for (int i = 0; i < 8; i++)
					w.Encapsulate(transform.TransformPoint(l.center + Vector3.Scale(l.extents, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1))));
				return w;
			}
		}
		internal bool Live { get { return !m_Destroyed && m_Enabled && m_GameObject.m_InScene && m_GameObject.activeInHierarchy; } }
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { return Physics.Hit(this, bounds, ray, distance, out hitInfo); }
		public Vector3 ClosestPointOnBounds(Vector3 position) { Bounds b = bounds; return Vector3.Max(b.min, Vector3.Min(b.max, position)); }
	}

	public sealed class BoxCollider : Collider
	{
		public BoxCollider() { size = Vector3.one; }
		public Vector3 center { get; set; }
		public Vector3 size { get; set; }
		internal override Bounds LocalBounds() { return new Bounds(center, size); }
	}


	public sealed class MeshCollider : Collider
	{
		public Mesh sharedMesh { get; set; }
		public bool convex { get; set; }
		/// <summary>
		/// Raycasts and contacts against a MeshCollider use the mesh's bounding box, whether convex
		/// or not, while Unity tests against the mesh's own triangles.
		/// </summary>
		internal override Bounds LocalBounds()
		{
			Mesh m = sharedMesh;
			if (m == null) { MeshFilter f = (MeshFilter)m_GameObject.Find(typeof(MeshFilter)); m = f != null ? f.sharedMesh : null; }
			return m != null ? m.bounds : new Bounds();
		}
	}

	public sealed class Rigidbody : Component
	{
		public Rigidbody() { mass = 1f; angularDrag = 0.05f; useGravity = true; maxAngularVelocity = 7f; detectCollisions = true; }
		public Vector3 velocity { get; set; }
		public Vector3 angularVelocity { get; set; }
		public float mass { get; set; }
		public float drag { get; set; }
		public float angularDrag { get; set; }
		public float maxAngularVelocity { get; set; }
		public bool useGravity { get; set; }
		public bool isKinematic { get; set; }
		public bool detectCollisions { get; set; }
		public RigidbodyConstraints constraints { get; set; }
		public RigidbodyInterpolation interpolation { get; set; }
		public Vector3 centerOfMass { get; set; }
		public Vector3 worldCenterOfMass { get { return transform.TransformPoint(centerOfMass); } }
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
		bool m_Sleeping;

		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z), ForceMode.Force); }
		public void AddForce(float x, float y, float z, ForceMode mode) { AddForce(new Vector3(x, y, z), mode); }
		/// <summary>
		/// Velocity changes at once. Unity gathers forces and applies them at the next physics
		/// step, so reading velocity right after AddForce would not yet show the change there.
		/// </summary>
		public void AddForce(Vector3 force, ForceMode mode)
		{
			float dt = Time.fixedDeltaTime, m = mass > 0f ? mass : 1f;
			velocity += mode == ForceMode.Force ? force / m * dt : mode == ForceMode.Acceleration ? force * dt : mode == ForceMode.Impulse ? force / m : force;
			m_Sleeping = false;
		}
		public void AddRelativeForce(Vector3 force) { AddRelativeForce(force, ForceMode.Force); }
		public void AddRelativeForce(Vector3 force, ForceMode mode) { AddForce(transform.TransformDirection(force), mode); }
		public void AddRelativeForce(float x, float y, float z) { AddRelativeForce(new Vector3(x, y, z), ForceMode.Force); }
		public void AddRelativeForce(float x, float y, float z, ForceMode mode) { AddRelativeForce(new Vector3(x, y, z), mode); }
		public void AddForceAtPosition(Vector3 force, Vector3 position) { AddForceAtPosition(force, position, ForceMode.Force); }
		public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode)
		{
			AddForce(force, mode);
			AddTorque(Vector3.Cross(position - worldCenterOfMass, force), mode);
		}
		public void AddTorque(Vector3 torque) { AddTorque(torque, ForceMode.Force); }
		/// <summary>
		/// Torque is divided by mass, while Unity divides it by the inertia tensor. So here bodies
		/// of equal mass turn alike whatever their shape or centerOfMass.
		/// </summary>
		public void AddTorque(Vector3 torque, ForceMode mode)
		{
			float dt = Time.fixedDeltaTime, m = mass > 0f ? mass : 1f;
			angularVelocity += mode == ForceMode.Force ? torque / m * dt : mode == ForceMode.Acceleration ? torque * dt : mode == ForceMode.Impulse ? torque / m : torque;
		}
		public void WakeUp() { m_Sleeping = false; }
		public void Sleep() { m_Sleeping = true; velocity = angularVelocity = Vector3.zero; }

		/// <summary>
		/// Bodies move by velocity alone and nothing stops one at another collider, which Unity
		/// would push apart. A body never falls asleep on its own below a speed threshold as in
		/// Unity, and once asleep it stays so until AddForce or WakeUp.
		/// </summary>
		internal void Step(float dt)
		{
			if (isKinematic || m_Sleeping) return;
			Vector3 v = velocity;
			if (useGravity) v += Physics.gravity * dt;
			v *= Mathf.Clamp01(1f - drag * dt);
			if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0f;
			if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0f;
			if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0f;
			velocity = v;
			transform.position += v * dt;
			Vector3 w = angularVelocity * Mathf.Clamp01(1f - angularDrag * dt);
			if ((constraints & RigidbodyConstraints.FreezeRotationX) != 0) w.x = 0f;
			if ((constraints & RigidbodyConstraints.FreezeRotationY) != 0) w.y = 0f;
			if ((constraints & RigidbodyConstraints.FreezeRotationZ) != 0) w.z = 0f;
			angularVelocity = w = Vector3.ClampMagnitude(w, maxAngularVelocity);
			if (w.sqrMagnitude > 1E-10f) transform.rotation = Quaternion.AngleAxis(w.magnitude * dt * Mathf.Rad2Deg, w) * transform.rotation;
		}
	}

	public class Physics
	{
		public const int DefaultRaycastLayers = -5;
		static Vector3 s_Gravity = new Vector3(0f, -9.81f, 0f);
		public static Vector3 gravity { get { return s_Gravity; } set { s_Gravity = value; } }

		public static bool Raycast(Ray ray) { RaycastHit h; return Raycast(ray, out h, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, float distance) { RaycastHit h; return Raycast(ray, out h, distance, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, float distance, int layerMask) { RaycastHit h; return Raycast(ray, out h, distance, layerMask); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { return Raycast(ray, out hitInfo, distance, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			RaycastHit[] all = RaycastAll(ray, distance, layerMask);
			hitInfo = all.Length > 0 ? all[0] : new RaycastHit();
			return all.Length > 0;
		}
		public static bool Raycast(Vector3 origin, Vector3 direction) { return Raycast(new Ray(origin, direction)); }
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance) { return Raycast(new Ray(origin, direction), distance); }
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance, int layerMask) { return Raycast(new Ray(origin, direction), distance, layerMask); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { return Raycast(new Ray(origin, direction), out hitInfo); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) { return Raycast(new Ray(origin, direction), out hitInfo, distance); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask) { return Raycast(new Ray(origin, direction), out hitInfo, distance, layerMask); }
		public static RaycastHit[] RaycastAll(Ray ray) { return RaycastAll(ray, Mathf.Infinity, DefaultRaycastLayers); }
		public static RaycastHit[] RaycastAll(Ray ray, float distance) { return RaycastAll(ray, distance, DefaultRaycastLayers); }
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance, int layerMask) { return RaycastAll(new Ray(origin, direction), distance, layerMask); }
		// enabled colliders' world bounds on the mask's layers, nearest first
		public static RaycastHit[] RaycastAll(Ray ray, float distance, int layerMask)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (GameObject g in EngineLoop.s_Objects)
			{
				if ((layerMask & 1 << g.layer) == 0) continue;
				foreach (Component c in g.m_Components)
				{
					Collider col = c as Collider;
					RaycastHit h;
					if (col != null && col.Live && Hit(col, col.bounds, ray, distance, out h)) hits.Add(h);
				}
			}
			hits.Sort((a, b) => a.distance.CompareTo(b.distance));
			return hits.ToArray();
		}
		internal static bool Hit(Collider col, Bounds b, Ray ray, float distance, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float d;
			if (!col.Live || !b.IntersectRay(ray, out d) || d > distance) return false;
			Vector3 p = ray.GetPoint(d), n = Vector3.zero, c = b.center, e = b.extents;
			float best = float.MaxValue;
			for (int i = 0; i < 3; i++)
			{
				float off = Mathf.Abs(Mathf.Abs(p[i] - c[i]) - e[i]);
				if (off < best) { best = off; n = Vector3.zero; n[i] = Mathf.Sign(p[i] - c[i]); }
			}
			hit.m_Collider = col; hit.point = p; hit.distance = d; hit.normal = n;
			return true;
		}

		// each fixed step: bodies move, then overlapping bounds send Enter/Stay/Exit to both sides
		internal class Contact { public Collider a, b; public bool trigger; }
		internal static readonly Dictionary<long, Contact> s_Contacts = new Dictionary<long, Contact>();
		static readonly string[] s_Messages = { "OnTriggerEnter", "OnTriggerStay", "OnTriggerExit", "OnCollisionEnter", "OnCollisionStay", "OnCollisionExit" };
		internal static void Step(float dt)
		{
			List<Collider> cols = new List<Collider>();
			foreach (GameObject g in EngineLoop.s_Objects.ToArray())
				foreach (Component c in g.m_Components.ToArray())
				{
					if (c is Rigidbody && g.activeInHierarchy && !c.m_Destroyed) ((Rigidbody)c).Step(dt);
					if (c is Collider && ((Collider)c).Live) cols.Add((Collider)c);
				}
			Bounds[] bounds = cols.ConvertAll(c => c.bounds).ToArray();
			Rigidbody[] bodies = cols.ConvertAll(c => c.attachedRigidbody).ToArray();
			bool[] listens = cols.ConvertAll(Listens).ToArray();
			HashSet<long> now = new HashSet<long>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					Collider a = cols[i], b = cols[j];
					if (!listens[i] && !listens[j] || a.m_GameObject == b.m_GameObject || bodies[i] != null && bodies[i] == bodies[j]) continue;
					bool trigger = a.isTrigger || b.isTrigger;
					// Trigger pairs fire even when neither side has a rigidbody, and any
					// rigidbody, kinematic or not, lets a solid pair collide. Unity needs a
					// rigidbody for trigger messages and a non-kinematic one for collision
					// messages, and it also applies the layer collision matrix, which is not
					// consulted here.
					if (!trigger && bodies[i] == null && bodies[j] == null || !bounds[i].Intersects(bounds[j])) continue;
					long key = Math.Min(a.m_InstanceID, b.m_InstanceID) * 0x100000000L + Math.Max(a.m_InstanceID, b.m_InstanceID);
					now.Add(key);
					Contact k;
					bool stay = s_Contacts.TryGetValue(key, out k);
					if (!stay) s_Contacts[key] = k = new Contact { a = a, b = b, trigger = trigger };
					Send(k, stay ? 1 : 0);
				}
			foreach (KeyValuePair<long, Contact> p in new List<KeyValuePair<long, Contact>>(s_Contacts))
			{
				if (now.Contains(p.Key)) continue;
				s_Contacts.Remove(p.Key);
				if (p.Value.a && p.Value.b) Send(p.Value, 2);
			}
		}
		static readonly Dictionary<Type, bool> s_Listeners = new Dictionary<Type, bool>();
		// the collider's object and its rigidbody's object both get the messages, as in Unity
		static GameObject[] Receivers(Collider c)
		{
			Rigidbody r = c.attachedRigidbody;
			return r == null || r.m_GameObject == c.m_GameObject ? new[] { c.m_GameObject } : new[] { c.m_GameObject, r.m_GameObject };
		}
		static bool Listens(Collider c)
		{
			foreach (GameObject g in Receivers(c))
			foreach (Component k in g.m_Components)
			{
				bool l;
				if (!(k is MonoBehaviour)) continue;
				if (!s_Listeners.TryGetValue(k.GetType(), out l))
					s_Listeners[k.GetType()] = l = Array.Exists(s_Messages, m => EngineLoop.FindMethod(k.GetType(), m, null) != null);
				if (l) return true;
			}
			return false;
		}
		static void Send(Contact k, int kind)
		{
			for (int side = 0; side < 2; side++)
			{
				Collider me = side == 0 ? k.a : k.b, other = side == 0 ? k.b : k.a;
				if (!me || !other || !me.m_GameObject.activeInHierarchy) continue;
				string message = s_Messages[(k.trigger ? 0 : 3) + kind];
				if (k.trigger) { foreach (GameObject g in Receivers(me)) g.SendMessage(message, other, SendMessageOptions.DontRequireReceiver); continue; }
				Bounds bm = me.bounds, bo = other.bounds;
				Vector3 point = other.ClosestPointOnBounds(bm.center), diff = bm.center - bo.center, normal = Vector3.up;
				float least = float.MaxValue;
				for (int i = 0; i < 3; i++)
				{
					float overlap = bm.extents[i] + bo.extents[i] - Mathf.Abs(diff[i]);
					if (overlap < least) { least = overlap; normal = Vector3.zero; normal[i] = Mathf.Sign(diff[i]); }
				}
				// Unity reports every contact point, but this gives just one: the point on the
				// other collider's box nearest this one's center, with the normal along the axis
				// of least overlap.
				Collision c = new Collision
				{
					m_Other = other,
					m_Contacts = new[] { new ContactPoint { m_Other = other, point = point, normal = normal } }
				};
				foreach (GameObject g in Receivers(me)) g.SendMessage(message, c, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	public sealed class NavMeshAgent : Behaviour
	{
		public NavMeshAgent() { speed = 3.5f; angularSpeed = 120f; acceleration = 8f; radius = 0.5f; height = 2f; autoBraking = true; updatePosition = updateRotation = true; }
		Vector3 m_Destination;
		bool m_HasPath, m_Stopped;
		public float speed { get; set; }
		public float angularSpeed { get; set; }
		public float acceleration { get; set; }
		public float stoppingDistance { get; set; }
		public float radius { get; set; }
		public float height { get; set; }
		public bool autoBraking { get; set; }
		public bool updatePosition { get; set; }
		public bool updateRotation { get; set; }
		public Vector3 velocity { get; set; }
		public bool hasPath { get { return m_HasPath; } }
		/// <summary>
		/// Fixed false, because the path is set at once with no asynchronous computation as in
		/// Unity.
		/// </summary>
		public bool pathPending { get { return false; } }
		/// <summary>
		/// Straight-line horizontal distance to the destination, not the length of a path around
		/// obstacles as Unity measures it.
		/// </summary>
		public float remainingDistance { get { return m_HasPath ? Level(m_Destination - transform.position).magnitude : 0f; } }
		public Vector3 destination { get { return m_Destination; } set { SetDestination(value); } }
		/// <summary>
		/// Always accepts and returns true, while Unity returns false when the request fails, for
		/// example for an agent that is not on a navmesh.
		/// </summary>
		public bool SetDestination(Vector3 target) { m_Destination = target; m_HasPath = true; m_Stopped = false; return true; }
		public void Stop() { Stop(false); }
		public void Stop(bool stopUpdates) { m_Stopped = true; velocity = Vector3.zero; }

		// the navmesh is flat at the agent's own height: the destination maps onto it (a raised agent keeps its height)
		static Vector3 Level(Vector3 v) { v.y = 0f; return v; }
		// straight toward the destination at speed, turning at angularSpeed
		internal override void OnEngineUpdate()
		{
			if (!m_HasPath || m_Stopped) return;
			Vector3 to = Level(m_Destination - transform.position);
			float d = to.magnitude, step = speed * Time.deltaTime;
			if (d <= Mathf.Max(stoppingDistance, 0.001f)) { m_HasPath = false; velocity = Vector3.zero; return; }
			Vector3 dir = to / d;
			// Velocity jumps straight to full speed and drops to zero on arrival. Unlike Unity's
			// agent, acceleration, autoBraking, radius and other agents play no part.
			velocity = dir * speed;
			if (updatePosition) transform.position += dir * Mathf.Min(step, d);
			Vector3 flat = new Vector3(dir.x, 0f, dir.z);
			if (updateRotation && flat.sqrMagnitude > 1E-06f)
				transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(flat), angularSpeed * Time.deltaTime);
			if (d - step <= stoppingDistance) { m_HasPath = false; velocity = Vector3.zero; }
		}
	}
}
