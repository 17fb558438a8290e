// Stand-in for Unity's Transform and RectTransform: positions compose by translation only.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
		public Vector3 localEulerAngles { get; set; }
		/// <summary>
		/// Gives the local angles even under a rotated parent; in Unity, eulerAngles is the world
		/// rotation.
		/// </summary>
		public Vector3 eulerAngles { get { return localEulerAngles; } set { localEulerAngles = value; } }
		public Quaternion rotation { get { return Quaternion.Euler(localEulerAngles.x, localEulerAngles.y, localEulerAngles.z); } set { localEulerAngles = value.euler; } }
		public Transform parent { get { return parentTransform; } }

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public void SetParent(Transform p, bool worldPositionStays = true)
		{
			Vector3 world = position;
			Link(p);
			if (worldPositionStays) position = world;
			if (gameObject.activeInHierarchy) Driver.Awaken(gameObject);
		}

		internal void Link(Transform p)
		{
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = p;
			if (p != null) p.children.Add(this);
		}

		/// <summary>A direct child of that name, inactive ones too.</summary>
		public Transform FindChild(string childName)
		{
			return children.FirstOrDefault(c => c.name == childName && !c.destroyed);
		}

		public void Rotate(Vector3 angles)
		{
			localEulerAngles = localEulerAngles + angles;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta { get; set; }
		/// <summary>
		/// Centred as for a middle pivot, while Unity places the rect by the real pivot.
		/// </summary>
		public Rect rect { get { return new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y); } }
	}
}
