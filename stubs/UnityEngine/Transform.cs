// A stand-in for the Unity engine: Transform (position, rotation and scale in a hierarchy) and RectTransform.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform parentValue;
		internal List<Transform> children = new List<Transform>();
		Vector3 localPositionValue = Vector3.zero;
		Quaternion localRotationValue = Quaternion.identity;
		Vector3 localScaleValue = Vector3.one;

		internal Transform()
		{
		}

		public Vector3 localPosition
		{
			get { return localPositionValue; }
			set { localPositionValue = value; }
		}

		/// <summary>
		/// This is internal here, whereas Unity's Transform exposes localRotation publicly.
		/// </summary>
		internal Quaternion localRotation
		{
			get { return localRotationValue; }
			set { localRotationValue = value; }
		}

		public Vector3 localScale
		{
			get { return localScaleValue; }
			set { localScaleValue = value; }
		}

		// World position = parent position + parent rotation * (parent scale * local position).
		public Vector3 position
		{
			get
			{
				if (parentValue == null)
					return localPositionValue;
				return parentValue.position + parentValue.rotation * Scale(parentValue.lossyScale, localPositionValue);
			}
			set
			{
				if (parentValue == null) {
					localPositionValue = value;
					return;
				}
				Vector3 turned = Quaternion.Inverse(parentValue.rotation) * (value - parentValue.position);
				localPositionValue = Divide(turned, parentValue.lossyScale);
			}
		}

		public Quaternion rotation
		{
			get
			{
				if (parentValue == null)
					return localRotationValue;
				return parentValue.rotation * localRotationValue;
			}
			set
			{
				if (parentValue == null)
					localRotationValue = value;
				else
					localRotationValue = Quaternion.Inverse(parentValue.rotation) * value;
			}
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotationValue.eulerAngles; }
			set { localRotationValue = Quaternion.Euler(value); }
		}

		/// <summary>
		/// This is internal here, whereas Unity's lossyScale is public and read-only.
		/// </summary>
		internal Vector3 lossyScale
		{
			get
			{
				if (parentValue == null)
					return localScaleValue;
				return Scale(parentValue.lossyScale, localScaleValue);
			}
		}

		public Transform parent
		{
			get { return parentValue; }
			set { SetParent(value); }
		}

		// The world position, rotation and scale stay as they were.
		public void SetParent(Transform parent)
		{
			Vector3 worldPosition = position;
			Quaternion worldRotation = rotation;
			Vector3 worldScale = lossyScale;
			if (parentValue != null)
				parentValue.children.Remove(this);
			parentValue = parent;
			if (parent != null)
				parent.children.Add(this);
			rotation = worldRotation;
			position = worldPosition;
			localScaleValue = parent == null ? worldScale : Divide(worldScale, parent.lossyScale);
			if (!World.building)
				World.AwakeTree(gameObject);
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			// An index out of range throws the list's ArgumentOutOfRangeException here, whereas
			// Unity throws a UnityException saying the child is out of bounds.
			return children[index];
		}

		public void DetachChildren()
		{
			foreach (Transform child in new List<Transform>(children))
				child.SetParent(null);
		}

		// By index over the live children, as Unity's does: a child moved away during a loop shifts the rest.
		public IEnumerator GetEnumerator()
		{
			for (int i = 0; i < children.Count; i++)
				yield return children[i];
		}

		static Vector3 Scale(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		}

		static Vector3 Divide(Vector3 a, Vector3 b)
		{
			return new Vector3(b.x == 0f ? 0f : a.x / b.x, b.y == 0f ? 0f : a.y / b.y, b.z == 0f ? 0f : a.z / b.z);
		}
	}

	// The anchored position is the local position: anchors sit at the parent's pivot.
	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;

		internal RectTransform()
		{
		}

		public Vector2 anchoredPosition
		{
			get { return localPosition; }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}

		public Vector3 anchoredPosition3D
		{
			get { return localPosition; }
			set { localPosition = value; }
		}
	}
}
