/*
 * Holds a ball's table position and flags, and tracks its rolling orientation as a 3×3 rotation
 * matrix. Positions come from a Vector2 or from a delimited text pair. UpdateRotation turns the
 * distance moved since its previous call into a roll, and GetOrientationComponent reads the matrix
 * back.
 */
using System;
using System.Globalization;
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Table.Model
{
    public class BallModel
    {
        /// <summary>
        /// Rolling radius: moving one radius turns the ball by one radian.
        /// </summary>
        private const double Radius = 0.028575;

        private readonly double[,] orientation = { { 1, 0, 0 }, { 0, 1, 0 }, { 0, 0, 1 } };
        /// <summary>
        /// These stay null until the first UpdateRotation, so that call only records the start
        /// point.
        /// </summary>
        private double? rolledX;
        private double? rolledY;

        public int Id { get; set; }

        public double X { get; set; }

        public double Y { get; set; }

        public double CollisionImpulse { get; set; }

        public bool IsEliminated { get; set; }

        public bool IsUnderTable { get; set; }

        public bool IsInHoleAreaBottom { get; set; }

        public Vector2 Position
        {
            set
            {
                X = value.x;
                Y = value.y;
            }
        }

        public string RawPosition
        {
            set
            {
                // Accepts comma, semicolon, colon or space separators, so "0.5, -0.25" gives X 0.5
                // and Y -0.25. Fewer than two numbers throws.
                var parts = value.Split(new[] { ',', ';', ':', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                X = double.Parse(parts[0], CultureInfo.InvariantCulture);
                Y = double.Parse(parts[1], CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Clears all three flags and moves the ball to (0,0) while keeping its orientation.
        /// </summary>
        public void move_ball_to_table()
        {
            IsEliminated = false;
            IsUnderTable = false;
            IsInHoleAreaBottom = false;
            X = 0;
            Y = 0;
        }

        public void UpdateRotation()
        {
            double dx = X - (rolledX ?? X), dy = Y - (rolledY ?? Y), distance = Math.Sqrt(dx * dx + dy * dy);
            rolledX = X;
            rolledY = Y;
            if (distance == 0)
                return;

            // The axis lies in the table plane, perpendicular to the motion: moving along +X gives
            // the axis (0,1,0).
            double[] axis = { -dy / distance, dx / distance, 0 };
            double angle = distance / Radius, c = Math.Cos(angle), s = Math.Sin(angle);
            var rotation = new double[3, 3];
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                    rotation[i, j] = (i == j ? c : 0) + (1 - c) * axis[i] * axis[j] - s * Cross(i, j, axis);

            var rotated = new double[3, 3];
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                    for (int k = 0; k < 3; k++)
                        rotated[i, j] += rotation[i, k] * orientation[k, j];
            Array.Copy(rotated, orientation, 9);
        }

        public float GetOrientationComponent(int column, int row)
        {
            // The arguments come as column then row and are swapped to index the row-major matrix.
            return (float)orientation[row, column];
        }

        private static double Cross(int i, int j, double[] axis)
        {
            // For example, (0,1) gives axis[2] and (1,0) gives −axis[2], while the diagonal gives
            // zero.
            return i == j ? 0 : ((j - i + 3) % 3 == 1 ? 1 : -1) * axis[3 - i - j];
        }
    }
}
