// Stand-in for the Unity engine's renderer, rigidbody, animation and physics components: the members
// the game's scripts call. Colliders are boxes in world space; the host sends collision and trigger
// events with SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Material : Object
	{
		public int renderQueue = 2000;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	[Flags]
	public enum RigidbodyConstraints
	{
		FreezePosition = 14,
		FreezeRotation = 112,
	}

	// Moves by its velocity each frame unless its position is frozen.
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public RigidbodyConstraints constraints;
	}

	public class AnimationClip : Object
	{
	}

	// Records the clips it was asked to play.
	public class Animation : Component
	{
		public AnimationClip clip;
		public readonly List<string> played = new List<string>();

		public bool Play() { return Play(clip.name); }

		public bool Play(string animation)
		{
			played.Add(animation);
			return true;
		}
	}

	public class Collider : Component
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class Collision
	{
		public readonly GameObject gameObject;

		public Collision(GameObject gameObject) { this.gameObject = gameObject; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	public static class Physics
	{
		// The nearest box in the scene that the ray enters within maxDistance.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float nearest = maxDistance;
			foreach(Collider box in GameObject.all.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<Collider>()))
			{
				float t = Enter(ray, box);
				if(t < 0 || t > nearest) continue;
				nearest = t;
				hitInfo.collider = box;
				hitInfo.point = ray.origin + ray.direction * t;
			}
			return hitInfo.collider != null;
		}

		static float Enter(Ray ray, Collider box)
		{
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] c = { box.center.x, box.center.y, box.center.z }, s = { box.size.x, box.size.y, box.size.z };
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for(int i = 0; i < 3; i++)
			{
				float min = c[i] - s[i] / 2, max = c[i] + s[i] / 2;
				if(Math.Abs(d[i]) < 1e-8f)
				{
					if(o[i] < min || o[i] > max) return -1;
					continue;
				}
				float t1 = (min - o[i]) / d[i], t2 = (max - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far && near >= 0 ? near : -1;
		}
	}
}
