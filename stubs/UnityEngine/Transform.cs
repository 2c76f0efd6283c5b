// Stand-in for the Unity engine's Transform: position, rotation and scale in a parent chain;
// not Unity's code. Rotations are System.Numerics quaternions, Euler angles applied Z, X, then Y.
using System;
using System.Collections.Generic;
using N = System.Numerics;

namespace UnityEngine
{
	public class Transform : Component
	{
		N.Vector3 localPos;
		N.Quaternion localRot = N.Quaternion.Identity;
		N.Vector3 localScl = N.Vector3.One;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return Vector3.From(localPos); } set { localPos = value.N; } }
		public Vector3 localScale { get { return Vector3.From(localScl); } set { localScl = value.N; } }
		/// <summary>
		/// Both Euler-angle properties can only be set in this stub, while Unity's Transform also
		/// lets them be read back.
		/// </summary>
		public Vector3 localEulerAngles { set { localRot = Euler(value); } }
		public Vector3 eulerAngles { set { rotation = Euler(value); } }

		public Vector3 position
		{
			get { return Vector3.From(World); }
			set { localPos = parentTransform == null ? value.N : parentTransform.ToLocal(value.N); }
		}

		/// <summary>
		/// localRotation, rotation and lossyScale are internal here, and the rotations are
		/// System.Numerics quaternions; Unity's Transform makes all three public and uses its own
		/// Quaternion and Vector3 types.
		/// </summary>
		internal N.Quaternion localRotation { get { return localRot; } set { localRot = value; } }

		internal N.Vector3 World { get { return parentTransform == null ? localPos : parentTransform.ToWorld(localPos); } }

		internal N.Quaternion rotation
		{
			get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
			set { localRot = parentTransform == null ? value : N.Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		internal N.Vector3 lossyScale { get { return parentTransform == null ? localScl : parentTransform.lossyScale * localScl; } }

		/// <summary>A point of this transform's space in world space.</summary>
		internal N.Vector3 ToWorld(N.Vector3 p)
		{
			N.Vector3 inParent = localPos + N.Vector3.Transform(localScl * p, localRot);
			return parentTransform == null ? inParent : parentTransform.ToWorld(inParent);
		}

		internal N.Vector3 ToLocal(N.Vector3 world)
		{
			N.Vector3 inParent = parentTransform == null ? world : parentTransform.ToLocal(world);
			return N.Vector3.Transform(inParent - localPos, N.Quaternion.Inverse(localRot)) / localScl;
		}

		/// <summary>The world position, rotation and scale are kept, as in the engine.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				N.Vector3 pos = World, scale = lossyScale;
				N.Quaternion rot = rotation;
				bool wasActive = gameObject.activeInHierarchy;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				localPos = value == null ? pos : value.ToLocal(pos);
				rotation = rot;
				localScl = value == null ? scale : scale / value.lossyScale;
				Scene.HierarchyChanged(gameObject, wasActive);
			}
		}

		public Transform FindChild(string name)
		{
			return children.Find(c => c.gameObject.name == name);
		}

		public Transform GetChild(int index) { return children[index]; }
		public int GetChildCount() { return children.Count; }

		public void Translate(float x, float y, float z)
		{
			position = Vector3.From(World + N.Vector3.Transform(new N.Vector3(x, y, z), rotation));
		}

		public void Rotate(Vector3 eulerAngles) { localRot = localRot * Euler(eulerAngles); }

		public void LookAt(Vector3 worldPosition) { LookAlong(worldPosition.N - World); }

		/// <summary>Turns the forward (z) axis along the direction, with y up.</summary>
		internal void LookAlong(N.Vector3 direction)
		{
			if (direction.LengthSquared() < 1e-10f) return;
			N.Vector3 f = N.Vector3.Normalize(direction);
			N.Vector3 r = N.Vector3.Cross(N.Vector3.UnitY, f);
			if (r.LengthSquared() < 1e-10f) r = N.Vector3.UnitX;
			r = N.Vector3.Normalize(r);
			N.Vector3 u = N.Vector3.Cross(f, r);
			N.Matrix4x4 m = new N.Matrix4x4(r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1);
			rotation = N.Quaternion.CreateFromRotationMatrix(m);
		}

		static N.Quaternion Euler(Vector3 e)
		{
			const float rad = (float)(Math.PI / 180.0);
			return N.Quaternion.CreateFromYawPitchRoll(e.y * rad, e.x * rad, e.z * rad);
		}
	}
}
