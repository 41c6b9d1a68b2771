// Stand-in for the Unity engine's components, which are not rebuilt here: data holders for sound,
// cameras and art, plain sphere physics, animator states with clip events, navigation agents that
// walk straight, the UI parts and the scene manager. Only the members the scripts and the host use.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object { public AudioClip(string name) { this.name = name; } }

	public class Sprite : Object { public Sprite(string name) { this.name = name; } }

	public class Material : Object { public Material(string name) { this.name = name; } }

	public class SkinnedMeshRenderer : Component { public Material material; }

	public class Animation : Behaviour { }

	public class Canvas : Behaviour { }

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public int cullingMask = -1;
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, mute;
		public float spatialBlend;
		bool playing;

		public bool isPlaying { get { return playing; } }
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
	}

	// Keeps the last trigger as its state. A clip event calls a method on the animator's object every
	// period while its state is current and the animator enabled.
	public class Animator : Behaviour
	{
		public Dictionary<string, (string Method, float Period)> Clipevents = new Dictionary<string, (string, float)>();
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		string state = "";
		float clock;

		public string State { get { return state; } }

		public void SetTrigger(string name)
		{
			state = name;
			clock = 0;
		}

		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetInteger(string name, int value) { parameters[name] = value; }

		internal void Play(float deltaTime)
		{
			if (!enabled || !gameObject.activeInHierarchy || !Clipevents.TryGetValue(state, out (string Method, float Period) clip)) return;
			for (clock += deltaTime; clock >= clip.Period; clock -= clip.Period) Engine.SendMessage(gameObject, clip.Method);
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;
	}

	// A sphere at its transform's position.
	public class Collider : Component
	{
		public float radius = 0.5f;
		public bool isTrigger;
		public bool enabled = true;
	}

	public class Collision
	{
		public Transform transform;
	}

	public struct RaycastHit
	{
		public Transform transform;
		public Vector3 point;
	}

	public static class Physics
	{
		internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static List<Collider> Live()
		{
			return Engine.Components<Collider>().FindAll(collider => collider.enabled && collider.gameObject.activeInHierarchy);
		}

		// The nearest live collider on a layer of the mask, skipping one the ray starts inside.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			Vector3 ray = direction.normalized;
			float nearest = maxDistance;
			foreach (Collider collider in Live())
			{
				if ((layerMask & (1 << collider.gameObject.layer)) == 0) continue;
				Vector3 toward = collider.transform.position - origin;
				float along = Vector3.Dot(toward, ray), apart = toward.magnitude, radius = collider.radius;
				float miss = apart * apart - along * along;
				if (apart <= radius || along < 0 || miss > radius * radius) continue;
				float distance = along - (float)Math.Sqrt(radius * radius - miss);
				if (distance > nearest) continue;
				nearest = distance;
				hitInfo.transform = collider.transform;
				hitInfo.point = origin + ray * distance;
			}
			return hitInfo.transform != null;
		}

		// One fixed step: bodies move by their velocity, then overlapping pairs get their messages.
		internal static void Simulate(float step)
		{
			foreach (Rigidbody body in Engine.Components<Rigidbody>())
				if (!body.isKinematic && body.gameObject.activeInHierarchy) body.transform.position += body.velocity * step;
			List<Collider> live = Live();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count; j++)
				{
					Collider a = live[i], b = live[j];
					if (Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius) continue;
					bool begins = !touching.Contains((a, b));
					now.Add((a, b));
					if (a.isTrigger || b.isTrigger)
					{
						if (!begins) continue;
						Engine.SendMessage(a.gameObject, "OnTriggerEnter", b);
						Engine.SendMessage(b.gameObject, "OnTriggerEnter", a);
						continue;
					}
					if (begins)
					{
						Engine.SendMessage(a.gameObject, "OnCollisionEnter", new Collision { transform = b.transform });
						Engine.SendMessage(b.gameObject, "OnCollisionEnter", new Collision { transform = a.transform });
					}
					Engine.SendMessage(a.gameObject, "OnCollisionStay", new Collision { transform = b.transform });
					Engine.SendMessage(b.gameObject, "OnCollisionStay", new Collision { transform = a.transform });
				}
			touching = now;
		}
	}
}

namespace UnityEngine.AI
{
	// Walks its transform straight toward the destination and faces the way it goes.
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public float radius = 0.5f;
		Vector3 destination;
		bool going, stopped;

		public float remainingDistance { get { return going ? Vector3.Distance(transform.position, destination) : 0; } }

		// The straight path is found within SetDestination, so none is ever left pending.
		public bool pathPending { get { return false; } }

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			going = true;
			stopped = false;
			return true;
		}

		public void Stop() { stopped = true; }

		internal void Move(float deltaTime)
		{
			if (!enabled || stopped || !going || !gameObject.activeInHierarchy) return;
			Vector3 toward = destination - transform.position;
			float distance = toward.magnitude;
			if (distance < 1e-4f) return;
			transform.position += toward * (Math.Min(speed * deltaTime, distance) / distance);
			transform.eulerAngles = new Vector3(0, Quaternion.LookRotation(toward).eulerAngles.y, 0);
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
		public bool raycastTarget = true;
		public float fillAmount = 1;
	}

	public class Text : Behaviour { public string text = ""; }

	public class Slider : Behaviour { public float value; }

	public class Scrollbar : Behaviour { public float value; }

	public class GraphicRaycaster : Behaviour { }

	public class CanvasScaler : Behaviour { }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// Takes effect after the current frame.
		public static void LoadSceneAsync(string sceneName) { Engine.pendingscene = sceneName; }

		public static void Register(string sceneName, Action builder) { Engine.builders[sceneName] = builder; }
	}
}
