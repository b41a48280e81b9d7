/*
 * Returns the unsigned angle from a to b, negated when their cross product points away from n. For
 * example, right to forward about up gives -90, and collinear inputs come out positive.
 */
using UnityEngine;

namespace Assets.Scripts.Common.Helpers
{
    public static class Vector3Helper
    {
        public static float SignedAngleBetween(Vector3 a, Vector3 b, Vector3 n)
        {
             float angle = Vector3.Angle(a, b);
             float sign = Mathf.Sign(Vector3.Dot(n, Vector3.Cross(a, b)));
             return angle * sign;
        }
    }
}
