// Stand-in for the Unity engine's built-in components (camera, light, renderer, text, audio,
// particles, colliders, rigidbody); not Unity's code. Nothing is drawn or heard: each keeps the
// state the scripts set, so the start can show it.
using System;
using System.Collections.Generic;
using N = System.Numerics;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials = new Material[] { new Material() };
		public Material material { get { return materials[0]; } set { materials[0] = value; } }
		public Material sharedMaterial { get { return materials[0]; } set { materials[0] = value; } }
	}

	public sealed class TextMesh : Component
	{
		public string text = "";
	}

	public sealed class Light : Behaviour
	{
		public float intensity = 1f;
	}

	public sealed class AudioSource : Behaviour
	{
		public float volume = 1f;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
	}

	public sealed class ParticleSystem : Component
	{
		public Color startColor;
		public void Emit(int count) { }
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public enum RigidbodyConstraints
	{
		None = 0,
		FreezePositionY = 4,
		FreezeRotationX = 16,
		FreezeRotationZ = 64,
		FreezeRotation = 112
	}

	public class Rigidbody : Component
	{
		bool kinematic;
		/// <summary>A body made kinematic stops; it moves again only by a velocity set later.</summary>
		public bool isKinematic
		{
			get { return kinematic; }
			set { kinematic = value; if (value) velocity = Vector3.zero; }
		}
		public bool useGravity = true;
		public RigidbodyConstraints constraints;
		public Vector3 velocity;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		/// <summary>The Rigidbody on this object or its nearest parent that has one.</summary>
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody body = t.gameObject.rigidbody;
					if (body != null) return body;
				}
				return null;
			}
		}

		/// <summary>World-space box around the collider.</summary>
		internal virtual void Bounds(out N.Vector3 min, out N.Vector3 max)
		{
			min = max = transform.World;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		public Vector3 center = Vector3.zero;

		internal override void Bounds(out N.Vector3 min, out N.Vector3 max)
		{
			N.Vector3 mid = transform.ToWorld(center.N);
			N.Vector3 half = size.N / 2 * transform.lossyScale;
			N.Matrix4x4 r = N.Matrix4x4.CreateFromQuaternion(transform.rotation);
			N.Vector3 extent = new N.Vector3(
				Math.Abs(r.M11) * half.X + Math.Abs(r.M21) * half.Y + Math.Abs(r.M31) * half.Z,
				Math.Abs(r.M12) * half.X + Math.Abs(r.M22) * half.Y + Math.Abs(r.M32) * half.Z,
				Math.Abs(r.M13) * half.X + Math.Abs(r.M23) * half.Y + Math.Abs(r.M33) * half.Z);
			min = mid - extent;
			max = mid + extent;
		}
	}

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
		public ContactPoint[] contacts { get; internal set; }
	}

	public sealed class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		/// <summary>The enabled cameras of active objects.</summary>
		public static Camera[] allCameras
		{
			get { return Array.ConvertAll(Object.FindObjectsOfType(typeof(Camera)), c => (Camera)c); }
		}

		/// <summary>A pinhole camera at the object's position, looking along its z axis.</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			float h = (float)Math.Tan(fieldOfView * Math.PI / 360.0);
			float aspect = (float)Screen.width / Screen.height;
			N.Vector3 local = new N.Vector3((2f * position.x / Screen.width - 1f) * h * aspect, (2f * position.y / Screen.height - 1f) * h, 1f);
			N.Vector3 dir = N.Vector3.Normalize(N.Vector3.Transform(local, transform.rotation));
			return new Ray(transform.position, Vector3.From(dir));
		}

		/// <summary>The inverse of ScreenPointToRay; z is the depth along the view.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			N.Vector3 local = N.Vector3.Transform(position.N - transform.World, N.Quaternion.Inverse(transform.rotation));
			float h = (float)Math.Tan(fieldOfView * Math.PI / 360.0);
			float aspect = (float)Screen.width / Screen.height;
			float x = (local.X / local.Z / (h * aspect) + 1f) * Screen.width / 2f;
			float y = (local.Y / local.Z / h + 1f) * Screen.height / 2f;
			return new Vector3(x, y, local.Z);
		}
	}
}
