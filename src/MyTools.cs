/*
 * Evaluates a quadratic Bézier curve: t = 0 gives start, t = 1 gives end, and control pulls the
 * points between them.
 */
using UnityEngine;

namespace DigitalRubyShared
{
    public static class MyTools
    {
        public static Vector3 GetBezierPoint(float t, Vector3 start, Vector3 control, Vector3 end)
        {
            return (1 - t) * (1 - t) * start + 2 * (1 - t) * t * control + t * t * end;
        }
    }
}
