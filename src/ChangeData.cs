using UnityEngine;

/// <summary>
/// Angle conversions for KuziController.
/// </summary>
public class ChangeData
{
    public static float RadToDeg(float radian)
    {
        return radian * 180f / System.MathF.PI;
    }

    /// <summary>
    /// The angle of v in radians, atan2(y, x).
    /// </summary>
    public static float Vector2ToAngle(Vector2 v)
    {
        return System.MathF.Atan2(v.y, v.x);
    }
}
