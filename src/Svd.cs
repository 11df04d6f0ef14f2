/*
 * Computes a singular value decomposition of the 3×3 matrix H from the eigen-decomposition of HᵀH,
 * and derives the rotation R from it. The constructor runs a fixed order. Eigenvalues finds the
 * eigenvalues of HᵀH in descending order and fills e with their square roots. GetV turns each
 * eigenvalue into a unit eigenvector column of V. GetU sets each column of U to H·v/σ. R is then
 * built from U and V, with a sign fix. Every helper assumes 3×3 input.
 */
using System;
using System.Linq;

using System.Numerics;

namespace icpUI
{
    class Svd
    {
        public double[,] H
        {
            get { return h; }
        }
        double[,] h;
        public double[,] R
        {
            get { return r; }
        }
        double[,] r;
        public double[,] U
        {
            get { return u; }
        }
        double[,] u;
        public double[,] E
        {
            get { return e; }
        }
        double[,] e;
        public double[,] V
        {
            get { return v; }
        }
        double[,] v;
        public double[,] HtH
        {
            get { return hth; }
        }
        double[,] hth;
        double[] evHtH;


        public Svd(double[,] H)
        {
            h = H;

            // Multiply returns the transpose of the product, but HᵀH is symmetric, so hth is HᵀH
            // itself.
            hth = this.Multiply((Transpose(H)), H);
            evHtH = Eigenvalues(hth);

            GetV();
            GetU();

            // Because Multiply transposes its product, r holds V·Uᵀ.
            r = Multiply(u, Transpose(v));
            // A reflection (det -1) is turned into the nearest rotation by reversing the column of
            // U for the smallest singular value.
            if (r[0, 0] * (r[1, 1] * r[2, 2] - r[1, 2] * r[2, 1]) - r[0, 1] * (r[1, 0] * r[2, 2] - r[1, 2] * r[2, 0])
                + r[0, 2] * (r[1, 0] * r[2, 1] - r[1, 1] * r[2, 0]) < 0)
            {
                for (int i = 0; i < 3; i++)
                {
                    u[i, 2] = -u[i, 2];
                }
                r = Multiply(u, Transpose(v));
            }

        }
        private double[,] Transpose(double[,] m)
        {
            // Handles 3×3 input only.
            double[,] HT = new double[3, 3];
            for (int j = 0; j < 3; j++)
            {
                for (int i = 0; i < 3; i++)
                {
                    HT[i, j] = m[j, i];
                }
            }
            return HT;
        }
        private void GetU()
        {
            u = new double[3, 3];
            for (int i = 0; i < 3; i++)
            {
                // A zero singular value would make the division below by zero, so the column of V
                // is used instead. A slightly negative eigenvalue gives NaN from Math.Sqrt, which
                // also fails this test.
                if (Math.Sqrt(evHtH[i]) > 0)
                {
                    for (int j = 0; j < 3; j++)
                    {
                        // Column i is H·v_i / σ_i. It has unit length because |H·v_i|² =
                        // v_iᵀ·HᵀH·v_i = λ_i = σ_i².
                        u[j, i] = (h[j, 0] * v[0, i] + h[j, 1] * v[1, i] + h[j, 2] * v[2, i]) / (Math.Sqrt(evHtH[i]));
                    }
                }
                else
                {
                    for (int j = 0; j < 3; j++) {
                        u[j, i] = v[j, i];
                    }

                }
            }
        }
        /// <summary>
        /// Column k of V is an eigenvector for evHtH[k]. The rows of HᵀH - λI are normalised, and
        /// the longest of the cross products of rows 0 and 1, rows 0 and 2 or rows 1 and 2 is
        /// perpendicular to them. Rows shorter than 1e-6 are zeroed.
        /// </summary>
        private void GetV()
        {

            this.v = new double[3, 3];
            double[,] a = new double[3, 3];
            double[,] b = new double[3, 3];
            double[,] c = new double[3, 3];

            for (int k = 0; k < 3; k++)
            {
                double[,] HH = new double[3, 3];
                for (int i = 0; i < 3; i++)
                {
                    for (int j = 0; j < 3; j++)
                    {
                        HH[i, j] = hth[i, j];
                    }
                }
                for (int i = 0; i < 3; i++)
                {
                    HH[i, i] = HH[i, i] - evHtH[k];
                }
                // Row lengths are read from this unchanged copy. Normalising HH in place would
                // change a row's length before its later entries are divided.
                double[,] hHH = new double[3, 3];

                for (int i = 0; i < 3; i++)
                {
                    for (int j = 0; j < 3; j++)
                    {
                        hHH[i, j] = HH[i, j];
                    }
                }
                for (int i = 0; i < 3; i++)
                {
                    for (int j = 0; j < 3; j++)
                    {
                        if (Math.Sqrt(hHH[i, 0] * hHH[i, 0] + hHH[i, 1] * hHH[i, 1] + hHH[i, 2] * hHH[i, 2]) > 0.000001)
                        {
                            HH[i, j] = HH[i, j] / Math.Sqrt(hHH[i, 0] * hHH[i, 0] + hHH[i, 1] * hHH[i, 1] + hHH[i, 2] * hHH[i, 2]);
                        }
                        else
                        {
                            HH[i, j] = 0;
                        }
                    }
                }
                // a, b and c are the cross products of rows 0×1, 0×2 and 1×2. For hth = diag(4, 1,
                // 0) and λ = 4, HH = diag(0, −3, −4), which normalises to rows 0, (0, −1, 0) and
                // (0, 0, −1). Then a and b are zero and c = (1, 0, 0), so column 0 of V is the x
                // axis.
                a[0, k] = HH[0, 1] * HH[1, 2] - HH[1, 1] * HH[0, 2];
                a[1, k] = HH[0, 2] * HH[1, 0] - HH[1, 2] * HH[0, 0];
                a[2, k] = HH[0, 0] * HH[1, 1] - HH[1, 0] * HH[0, 1];

                b[0, k] = HH[0, 1] * HH[2, 2] - HH[2, 1] * HH[0, 2];
                b[1, k] = HH[0, 2] * HH[2, 0] - HH[2, 2] * HH[0, 0];
                b[2, k] = HH[0, 0] * HH[2, 1] - HH[2, 0] * HH[0, 1];

                c[0, k] = HH[1, 1] * HH[2, 2] - HH[2, 1] * HH[1, 2];
                c[1, k] = HH[1, 2] * HH[2, 0] - HH[2, 2] * HH[1, 0];
                c[2, k] = HH[1, 0] * HH[2, 1] - HH[2, 0] * HH[1, 1];

                double aa = Math.Sqrt(a[0, k] * a[0, k] + a[1, k] * a[1, k] + a[2, k] * a[2, k]);
                double bb = Math.Sqrt(b[0, k] * b[0, k] + b[1, k] * b[1, k] + b[2, k] * b[2, k]);
                double cc = Math.Sqrt(c[0, k] * c[0, k] + c[1, k] * c[1, k] + c[2, k] * c[2, k]);
                // Row 0 is zero when the x axis is an eigenvector, and then only rows 1 and 2 give
                // it. If all three cross products have zero length, as for a repeated eigenvalue,
                // the division by bb fills the column with NaN.
                if (cc > aa && cc > bb)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        v[i, k] = (c[i, k]) / cc;
                    }
                }
                else if (aa > bb)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        v[i, k] = (a[i, k]) / aa;
                    }
                }
                else
                {
                    for (int i = 0; i < 3; i++)
                    {
                        v[i, k] = (b[i, k]) / bb;
                    }
                }

            }
        }
        private double[,] Multiply(double[,] a, double[,] b)
        {
            double[,] res = new double[3, 3];
            for (int j = 0; j < 3; j++)
            {
                for (int i = 0; i < 3; i++)
                {
                    // res[i,j] = Σ a[j,k]·b[k,i] = (a·b)[j,i], so the result is (a·b)ᵀ.
                    res[i, j] = a[j, 0] * b[0, i] + a[j, 1] * b[1, i] + a[j, 2] * b[2, i];
                }
            }
            return res;
        }
        private double[] Eigenvalues(double[,] A)
        {
            double[] lambda = new double[3];
            double a_ = -1;
            // These are the coefficients of det(A − λI) = a_·λ³ + b·λ² + c·λ + d, with a_ = −1, b
            // the trace, c built from the 2×2 principal minors and d = det A.
            double b = (A[0, 0] + A[1, 1] + A[2, 2]);
            double c = -A[0, 0] * A[1, 1] - A[0, 0] * A[2, 2] - A[1, 1] * A[2, 2]
                + A[0, 2] * A[2, 0] + A[0, 1] * A[1, 0] + A[1, 2] * A[2, 1];
            double d = A[0, 0] * A[1, 1] * A[2, 2] + A[0, 2] * A[1, 0] * A[2, 1]
                + A[0, 1] * A[1, 2] * A[2, 0] - A[0, 2] * A[1, 1] * A[2, 0]
                - A[0, 1] * A[2, 2] * A[1, 0] - A[1, 2] * A[0, 0] * A[2, 1];

            // p and q belong to Cardano's depressed cubic, and X and Y are principal complex cube
            // roots. The three roots are X + Y shifted by −b/(3a_) and its two turns by the cube
            // roots of unity; only their real parts are kept.
            double p = (3 * a_ * c - b * b) / (9 * a_ * a_);
            double q = (9 * a_ * b * c - 27 * a_ * a_ * d - 2 * b * b * b) / (54 * a_ * a_ * a_);

            Complex X = Complex.Pow((q + Complex.Sqrt(p * p * p + q * q)), (1.0 / 3.0));
            Complex Y = Complex.Pow((q - Complex.Sqrt(p * p * p + q * q)), (1.0 / 3.0));

            lambda[0] = (X + Y - b / (3 * a_)).Real;
            lambda[1] = (-(X + Y) / 2.0 - b / (3 * a_) + Complex.ImaginaryOne * Math.Sqrt(3) * (X - Y) / 2.0).Real;
            lambda[2] = (-(X + Y) / 2.0 - b / (3 * a_) - Complex.ImaginaryOne * Math.Sqrt(3) * (X - Y) / 2.0).Real;

            // Sorting in descending order makes column 0 of V, U and e belong to the largest
            // eigenvalue and column 2 to the smallest.
            Array.Sort(lambda);
            Array.Reverse(lambda);

            e = new double[3, 3];
            // Negative values are clipped to 0; eigenvalues 4, 1 and −1e−12 give singular values
            // 2, 1 and 0.
            e[0, 0] = (lambda[0] > 0) ? Math.Sqrt(lambda[0]) : 0;
            e[1, 1] = (lambda[1] > 0) ? Math.Sqrt(lambda[1]) : 0;
            e[2, 2] = (lambda[2] > 0) ? Math.Sqrt(lambda[2]) : 0;

            return lambda;
        }

    }
}
