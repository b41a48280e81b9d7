/*
 * Samples a Bezier curve defined by the serialized control points. CalculateSmoothCurve evaluates
 * it at evenly spaced parameters using de Casteljau's repeated interpolation and caches the
 * result, which GetPoints then returns. The cached list changes only when CalculateSmoothCurve
 * runs. Gizmos draw both the samples and the control points as offsets from the object's position.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Common.Helpers
{
    public class LineCurver : MonoBehaviour, ILinePointsHolder
    {
        [SerializeField]
        private List<Vector3> positions;

        /// <summary>
        /// This is the number of samples per control point; the curve gets positions.Count *
        /// smoothness + 1 points.
        /// </summary>
        [SerializeField, Range(1, 10)]private int smoothness;
        [SerializeField] private List<Vector3> smoothCurvePoints;

        public List<Vector3> GetPoints()
        {
            return smoothCurvePoints;
        }

        public List<Vector3> Positions
        {
            get { return positions; }
        }

        public List<Vector3> CalculateSmoothCurve()
        {
            var amount = positions.Count*smoothness;
            var smoothCurve = new List<Vector3>();
            
            // The inclusive bound adds the end point: 3 positions with smoothness 2 give amount 6
            // and 7 samples at t = 0, 1/6, ..., 1.
            for (int i = 0; i <= amount; i++)
            {
                var normalizedLength = Mathf.InverseLerp(0, amount, i);
                var point = GetPointOnCurve(normalizedLength);
                smoothCurve.Add(point);
            }
            smoothCurvePoints = smoothCurve;
            return smoothCurve;
        }

        private Vector3 GetPointOnCurve(float normalizedLength)
        {
            // Works on a copy so the control points stay intact. Each outer pass blends neighbours
            // and shrinks the live range by one, until index 0 holds the point. For A, B, C at t =
            // 0.5 the passes give (A+B)/2 and (B+C)/2, then (A+2B+C)/4. Needs at least one
            // position.
            List<Vector3> tempPositions = new List<Vector3>(positions);
            for (int i = positions.Count-1; i > 0; i--)
            {
                for (int j = 0; j < i; j++)
                {
                    tempPositions[j] = (1 - normalizedLength) * tempPositions[j] + normalizedLength * tempPositions[j + 1];
                }
            }
            return tempPositions[0];
        }

        void OnDrawGizmosSelected()
        {
            Gizmos.color = Color.red;
            foreach (Vector3 point in smoothCurvePoints)
            {
                Gizmos.DrawWireSphere(transform.position+point, 0.1f);
            }
            Gizmos.color = Color.white;
            foreach (Vector3 point in positions)
            {
                Gizmos.DrawWireSphere(transform.position + point, 0.1f);
            }
        }
    }
}
