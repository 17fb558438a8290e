using UnityEngine;

/// <summary>
/// Sets or adds one axis of a transform's position, angle or scale, leaving the other axes as they are.
/// </summary>
public static class TransformExtensions
{
	public static void SetPositionX(this Transform self, float x)
	{
		Vector3 v = self.position; v.x = x; self.position = v;
	}

	public static void SetPositionY(this Transform self, float y)
	{
		Vector3 v = self.position; v.y = y; self.position = v;
	}

	/// <summary>
	/// Adds to the world position. The local-position variants below work relative to the parent.
	/// </summary>
	public static void AddPositionY(this Transform self, float y)
	{
		Vector3 v = self.position; v.y += y; self.position = v;
	}

	public static void SetLocalPositionX(this Transform self, float x)
	{
		Vector3 v = self.localPosition; v.x = x; self.localPosition = v;
	}

	public static void SetLocalPositionY(this Transform self, float y)
	{
		Vector3 v = self.localPosition; v.y = y; self.localPosition = v;
	}

	public static void SetLocalPositionZ(this Transform self, float z)
	{
		Vector3 v = self.localPosition; v.z = z; self.localPosition = v;
	}

	public static void AddLocalPositionX(this Transform self, float x)
	{
		Vector3 v = self.localPosition; v.x += x; self.localPosition = v;
	}

	public static void AddLocalPositionY(this Transform self, float y)
	{
		Vector3 v = self.localPosition; v.y += y; self.localPosition = v;
	}

	/// <summary>
	/// The other two angles are written back as the getter reports them, so they keep their current
	/// values.
	/// </summary>
	public static void SetEulerAngleY(this Transform self, float y)
	{
		Vector3 v = self.eulerAngles; v.y = y; self.eulerAngles = v;
	}

	public static void SetLocalEulerAngleY(this Transform self, float y)
	{
		Vector3 v = self.localEulerAngles; v.y = y; self.localEulerAngles = v;
	}

	public static void SetLocalEulerAngleZ(this Transform self, float z)
	{
		Vector3 v = self.localEulerAngles; v.z = z; self.localEulerAngles = v;
	}

	public static void SetLocalScaleY(this Transform self, float y)
	{
		Vector3 v = self.localScale; v.y = y; self.localScale = v;
	}
}
