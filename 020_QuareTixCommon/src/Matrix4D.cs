/*
 * Holds a 4x4 matrix of doubles with multiplication and inversion, each giving a new matrix and
 * leaving its operands unchanged. The public constructor takes the entries row by row; the private
 * one adopts an already computed array.
 */
using System;

namespace QuareTix.Common
{
    /// <summary>
    /// Eine 4x4-Matrix (zeilenweise angegeben) für homogene Koordinaten.
    /// </summary>
    public class Matrix4D
    {
        /// <summary>
        /// First index is the row, second the column, matching the indexer.
        /// </summary>
        private readonly double[,] _m = new double[4, 4];

        public Matrix4D(
            double m00, double m01, double m02, double m03,
            double m10, double m11, double m12, double m13,
            double m20, double m21, double m22, double m23,
            double m30, double m31, double m32, double m33)
        {
            _m[0, 0] = m00; _m[0, 1] = m01; _m[0, 2] = m02; _m[0, 3] = m03;
            _m[1, 0] = m10; _m[1, 1] = m11; _m[1, 2] = m12; _m[1, 3] = m13;
            _m[2, 0] = m20; _m[2, 1] = m21; _m[2, 2] = m22; _m[2, 3] = m23;
            _m[3, 0] = m30; _m[3, 1] = m31; _m[3, 2] = m32; _m[3, 3] = m33;
        }

        /// <summary>
        /// Takes the array without copying; only operator * and Inverse call it, each with an array
        /// built just for the result.
        /// </summary>
        private Matrix4D(double[,] m)
        {
            _m = m;
        }

        public double this[int row, int column] => _m[row, column];

        /// <summary>
        /// Entry (i, j) is the sum over k of a(i, k) times b(k, j); a*b differs from b*a in
        /// general.
        /// </summary>
        public static Matrix4D operator *(Matrix4D a, Matrix4D b)
        {
            var r = new double[4, 4];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    for (int k = 0; k < 4; k++)
                        r[i, j] += a._m[i, k] * b._m[k, j];
            return new Matrix4D(r);
        }

        /// <summary>
        /// Inverse Matrix (Gauß-Jordan mit Spaltenpivotsuche); eine singuläre Matrix liefert NaN-Einträge.
        /// </summary>
        public Matrix4D Inverse
        {
            get
            {
                // Works on a copy so this matrix stays unchanged; inv starts as the identity and
                // receives the same row operations as a.
                var a = (double[,])_m.Clone();
                var inv = new double[4, 4];
                for (int i = 0; i < 4; i++)
                    inv[i, i] = 1;

                for (int col = 0; col < 4; col++)
                {
                    // Picks the row with the largest absolute entry in this column at or below the
                    // diagonal, which limits rounding error.
                    int pivot = col;
                    for (int row = col + 1; row < 4; row++)
                        if (global::System.Math.Abs(a[row, col]) > global::System.Math.Abs(a[pivot, col]))
                            pivot = row;

                    for (int j = 0; j < 4; j++)
                    {
                        (a[col, j], a[pivot, j]) = (a[pivot, j], a[col, j]);
                        (inv[col, j], inv[pivot, j]) = (inv[pivot, j], inv[col, j]);
                    }

                    // If the whole remaining column is zero, d is 0 and the division spreads NaN
                    // or infinity into the result.
                    double d = a[col, col];
                    for (int j = 0; j < 4; j++)
                    {
                        a[col, j] /= d;
                        inv[col, j] /= d;
                    }

                    // Clears this column in every other row; after the last column a is the
                    // identity and inv holds the inverse.
                    for (int row = 0; row < 4; row++)
                    {
                        if (row == col)
                            continue;
                        double f = a[row, col];
                        for (int j = 0; j < 4; j++)
                        {
                            a[row, j] -= f * a[col, j];
                            inv[row, j] -= f * inv[col, j];
                        }
                    }
                }

                return new Matrix4D(inv);
            }
        }
    }
}
