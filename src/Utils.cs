/*
 * Math helpers: RangeMap maps a value linearly from one range onto another, and each Clamp
 * overload clamps every component of a vector on its own.
 */
using UnityEngine;

public static class Utils {

    // like a map but for ranges
    public static float RangeMap(float valueToMap, float minInputRange, float maxInputRange, float minOutputRange, float maxOutputRange)
    {
        // There is no clamping: mapping 0..10 onto 0..100 turns 15 into 150, and equal input
        // bounds divide by zero in float, giving infinity or NaN.
        return (valueToMap - minInputRange) * (maxOutputRange - minOutputRange) / (maxInputRange - minInputRange) + minOutputRange;    
    }


    public static Vector2 Clamp(Vector2 valueToClamp, Vector2 minRange, Vector2 maxRange)
    {
        Vector2 v = valueToClamp;
        // Axes are clamped independently; for example, (5, -3) within (0,0)..(2,2) becomes (2, 0).
        v.x = Mathf.Clamp(valueToClamp.x, minRange.x, maxRange.x);
        v.y = Mathf.Clamp(valueToClamp.y, minRange.y, maxRange.y);
        return v;
    }
    public static Vector3 Clamp(Vector3 valueToClamp, Vector3 minRange, Vector3 maxRange)
    {
        Vector3 v = valueToClamp;
        v.x = Mathf.Clamp(valueToClamp.x, minRange.x, maxRange.x);
        v.y = Mathf.Clamp(valueToClamp.y, minRange.y, maxRange.y);
        v.z = Mathf.Clamp(valueToClamp.z, minRange.z, maxRange.z);
        return v;
    }
    public static Vector4 Clamp(Vector4 valueToClamp, Vector4 minRange, Vector4 maxRange)
    {
        Vector4 v = valueToClamp;
        v.x = Mathf.Clamp(valueToClamp.x, minRange.x, maxRange.x);
        v.y = Mathf.Clamp(valueToClamp.y, minRange.y, maxRange.y);
        v.z = Mathf.Clamp(valueToClamp.z, minRange.z, maxRange.z);
        v.w = Mathf.Clamp(valueToClamp.w, minRange.w, maxRange.w);
        return v;
    }
}
