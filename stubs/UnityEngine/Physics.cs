// Stand-in for the Unity engine's physics: every Collider is a sphere of settable radius around its
// object, a Rigidbody moves by its velocity each fixed step (no gravity), and colliders that start to
// overlap, one of them with a Rigidbody, both get OnCollisionEnter.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public float radius = 0.5f;

		public bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit();
			var toCentre = transform.position - ray.origin;
			float along = Vector3.Dot(toCentre, ray.direction);
			float away = toCentre.magnitude * toCentre.magnitude - along * along;
			if (away > radius * radius) return false;
			float distance = along - (float)Math.Sqrt(radius * radius - away);
			if (distance < 0 || distance > maxDistance) return false;
			hit.distance = distance;
			hit.point = ray.origin + ray.direction * distance;
			hit.normal = (hit.point - transform.position).normalized;
			return true;
		}
	}

	public class Rigidbody : Component
	{
		public float mass = 1;
		public Vector3 velocity;

		public void AddForce(Vector3 force) { velocity = velocity + force / mass * Time.fixedDeltaTime; }

		/// Away from the centre, lowered by upwardsModifier so the push lifts; falls off to 0 at the radius.
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			float distance = Vector3.Distance(transform.position, explosionPosition);
			if (distance > explosionRadius) return;
			var from = explosionPosition - Vector3.up * upwardsModifier;
			AddForce((transform.position - from).normalized * explosionForce * (1 - distance / explosionRadius));
		}
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public static class Physics
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			var found = new List<Collider>();
			foreach (var c in Engine.Live())
				if (c is Collider col && Vector3.Distance(col.transform.position, position) <= radius + col.radius) found.Add(col);
			return found.ToArray();
		}

		internal static void Step()
		{
			var live = Engine.Live();
			foreach (var body in live.OfType<Rigidbody>()) body.transform.position = body.transform.position + body.velocity * Time.fixedDeltaTime;
			var colliders = live.OfType<Collider>().ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject || !(a.GetComponent<Rigidbody>() || b.GetComponent<Rigidbody>())) continue;
					if (Vector3.Distance(a.transform.position, b.transform.position) > a.radius + b.radius) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					foreach (var part in a.gameObject.components.ToArray()) Engine.Send(part, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
					foreach (var part in b.gameObject.components.ToArray()) Engine.Send(part, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
				}
			touching = now;
		}
	}
}
