/*
 * Aligns a moving point cloud (d_cloud) to a fixed one (m_cloud) by iterative closest point. Each
 * Run does the following steps in order. It matches every sampled moving row to a point of m_cloud
 * through the KDtree. It centres both matched sets and builds the 3×3 cross-covariance H. It takes
 * a rotation from Svd and a translation from the centroids. It then rewrites d_cloud with them.
 * Init or InitPar loads the clouds, but InitPar builds no tree, so MakeTree must follow it before
 * Run. After each Run, E holds the mean residual, t and r hold running sums, and Res applies the
 * latest step to other points.
 */
using System;

namespace icpUI
{
    class Icp2
    {
        /// <summary>
        /// Centroid of the matched m_cloud points and centroid of the sampled d_cloud rows;
        /// FindCentroids rebuilds both on every Run.
        /// </summary>
        private double[] m_centroid = new double[3];
        private double[] d_centroid = new double[3];
        public double[,] m_cloud;
        public double[,] m_cloud_cen;
        /// <summary>
        /// Running sums over all Runs: t adds each step's translation, r adds each step's three
        /// angles in degrees.
        /// </summary>
        public double[] t = new double[3];
        public double[] r = new double[3];
        public double[,] d_cloud;
        public double[,] d_cloud_v;
        public double[,] d_cloud_cen;
        /// <summary>
        /// Filled only by InitPar, with the input rows before the shift and turn; after Init it
        /// stays all zeros.
        /// </summary>
        public double[,] d_cloud_0;
        public double[,] H;

        /// <summary>
        /// Row i is the m_cloud point matched to d_cloud row i*sample+offset; FindCentroids, FindH
        /// and FindE all read it with that pairing.
        /// </summary>
        public double[,] KDclosest;
        int n1, n2, n2_v;
        double[] translation;

        public int[] closest;


        public double alpha;
        public double beta;
        public double gamma;

        public int iter = 0;
        public double E;

        KDtree kd;
        Svd svd;

        /// <summary>
        /// Stride and first row for the rows used in matching; with n2 = 10, sample = 3 and offset
        /// = 0, n2/sample = 3 rows are used: 0, 3 and 6.
        /// </summary>
        int sample = 1;
        int offset = 0;

        public Icp2() {
            closest = new int[1000];
            for (int i = 0; i < closest.Length; i++)
            {
                closest[i] = -1;
            }
        }

        public void Run()
        {
            // Each step reads what the step before it wrote, so the order cannot change; kd must
            // already exist from Init or MakeTree.
            iter++;  
            // Sizes are read again here, so clouds assigned through the public fields after Init
            // are sized correctly.
            n1 = m_cloud.GetLength(0);
            n2 = d_cloud.GetLength(0);
            FindClosest();
            

            FindCentroids();
            MoveClouds();
            FindH();
            svd = new Svd(H);
            TranslateRotate();
            FindE();

            t[0] += translation[0];
            t[1] += translation[1];
            t[2] += translation[2];
            // These formulas invert the layout of RotMatrix: r[0] gets the x angle from R[2,1] and
            // R[2,2], r[1] the y angle from R[2,0], and r[2] the z angle from R[1,0] and R[0,0].
            // For an identity R, all three add 0.
            r[0] += 180 * Math.Atan2(svd.R[2,1],svd.R[2,2]) / Math.PI;
            r[1] += 180 * Math.Atan2(-svd.R[2, 0], 
                Math.Sqrt(svd.R[2, 1] * svd.R[2, 1] + svd.R[2, 2] * svd.R[2, 2])) / Math.PI;
            r[2] += 180 * Math.Atan2(svd.R[1, 0], svd.R[0, 0]) / Math.PI;


        }

        /// <summary>
        /// E is the mean Euclidean distance between each d_cloud row and the KDclosest row of the
        /// same index.
        /// </summary>
        private void FindE()
        {
            double[] dist = new double[3];
            E = 0;
            for (int i = 0; i < n2; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    // FindE runs after TranslateRotate, so it measures moved rows against the
                    // matches found before the move.
                    dist[j] = (KDclosest[i, j] - d_cloud[i,j]);
                }
                E += Math.Sqrt((dist[0]) * (dist[0]) + (dist[1]) * (dist[1]) + 
                    (dist[2]) * (dist[2]));
            }
            E = E / n2;
        }
        private void TranslateRotate()
        {
            translation = new double[3];
            for (int k = 0; k < 3; k++)
            {
                // translation = m_centroid − R·d_centroid, so R·d_centroid + translation lands
                // exactly on m_centroid.
                translation[k] = m_centroid[k] - (d_centroid[0] * svd.R[k, 0] + d_centroid[1] * svd.R[k, 1] + d_centroid[2] * svd.R[k, 2]);
            }


            // This copy is needed because rows are rewritten in place. Without it, the y value of
            // a row would be computed from an x value that was already rotated.
            double[,] dc = new double[n2, 3];
            for (int i = 0; i < n2; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    dc[i, j] = d_cloud[i, j];
                }
            }

            for (int i = 0; i < n2; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    d_cloud[i,j] =  dc[i,0] * svd.R[j,0] + dc[i,1] * svd.R[j,1]  + dc[i,2] * svd.R[j,2] +
                         translation[j];
                }
            }

        }
        /// <summary>
        /// Applies the last Run's rotation and translation into a new array and leaves clo
        /// unchanged.
        /// </summary>
        public double[,] Res(double[,] clo)
        {
            int length = clo.GetLength(0);
            double[,] res = new double[length, 3];
            for (int i = 0; i < length; ++i)
            {
                for (int j = 0; j < 3; j++)
                {
                    res[i, j] = (clo[i,0] * svd.R[j,0] + clo[i,1] * svd.R[j,1]
                    + clo[i,2] * svd.R[j,2] + translation[j]);
                }
            }
            return res;
        }
        /// <summary>
        /// H[j,i] sums d[k][j] * match[k][i] over the sampled pairs, each taken about its
        /// centroid.
        /// </summary>
        private void FindH()
        {
            H = new double[3, 3];
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    // d-side coordinates index the rows of H and m-side coordinates index the
                    // columns; the matched point is centred inline because KDclosest has no
                    // centred copy.
                    H[j, i] = 0;
                    for (int k = 0; k < n2/sample; k++)
                    {
                        // KDclosest row k pairs with d_cloud_cen row k*sample+offset.
                        H[j, i] += (KDclosest[k, i] - m_centroid[i]) * d_cloud_cen[k*sample+offset, j];
                    }
                }
            }
        }
        private void MoveClouds()
        {
            // Both full clouds are centred, though FindH reads only the sampled rows of
            // d_cloud_cen.
            m_cloud_cen = new double[n1, 3];
            d_cloud_cen = new double[n2, 3];

            for (int i = 0; i < n1; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    m_cloud_cen[i, j] = m_cloud[i, j] - m_centroid[j];
                }
            }
            for (int i = 0; i < n2; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    d_cloud_cen[i, j] = d_cloud[i, j] - d_centroid[j];
                }
            }
        }
        private void FindCentroids()
        {
            m_centroid = new double[3];
            d_centroid = new double[3];
            for (int k = 0; k < n2/sample; k++)
            {
                for (int i = 0; i < 3; i++)
                {
                    m_centroid[i] += KDclosest[k, i];
                    d_centroid[i] += d_cloud[k*sample+offset, i];
                }
            }
            for (int i = 0; i < 3; i++)
            {
                m_centroid[i] /= n2;
                d_centroid[i] /= n2;
            }
        }
        private void FindClosest()
        {
            // One match row is made for each sampled d_cloud row.
            KDclosest = new double[n2/sample, 3];

            double[] clo;
            double[] POINT = new double[3];
            for (int i = 0; i < n2/sample; i++)
            {
                POINT[0] = d_cloud[i*sample+offset, 0];
                POINT[1] = d_cloud[i*sample+offset, 1];
                POINT[2] = d_cloud[i*sample+offset, 2];
                // The result is copied into KDclosest, so POINT and clo can be reused on the next
                // pass.
                clo = kd.NaiveClosest(kd, POINT);
                KDclosest[i, 0] = clo[0];
                KDclosest[i, 1] = clo[1];
                KDclosest[i, 2] = clo[2];
            }
        }
        public void Init(double[,] c0, double[,] c1)
        {
            // Only the first three columns of each input row are read; a row with fewer than three
            // columns throws.
            n1 = c0.GetLength(0);
            n2 = c1.GetLength(0);
            m_cloud = new double[n1, 3];
            d_cloud = new double[n2, 3];
            d_cloud_0 = new double[n2, 3];
            for (int i = 0; i < n1; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    m_cloud[i, j] = c0[i, j];
                }
            }
            for (int i = 0; i < n2; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    d_cloud[i, j] = c1[i, j];
                }
            }
            kd = new KDtree(m_cloud);
        }
        public void InitPar(double[,] c0, double[,] c1, double t1, double t2, double angle)
        {
            n1 = c0.GetLength(0);
            n2 = c1.GetLength(0);
            m_cloud = new double[n1, 3];
            d_cloud = new double[n2, 3];
            d_cloud_0 = new double[n2, 3];
            for (int i = 0; i < n1; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    m_cloud[i, j] = c0[i, j];
                }
            }
            for (int i = 0; i < n2; i++)
            {
                // The point is shifted in x and y by (t1, t2), then turned about z by angle in
                // radians; z is unchanged. For example, (1, 0, 5) with t1 = t2 = 0 and angle = π/2
                // becomes (0, 1, 5).
                d_cloud[i, 0] = (c1[i, 0] + t1) * Math.Cos(angle) -
                    (c1[i, 1] + t2) * Math.Sin(angle);
                d_cloud[i, 1] = (c1[i, 1] + t2) * Math.Cos(angle) +
                    (c1[i, 0] + t1) * Math.Sin(angle);
                d_cloud[i, 2] = c1[i, 2];
                d_cloud_0[i, 0] = c1[i, 0];
                d_cloud_0[i, 1] = c1[i, 1];
                d_cloud_0[i, 2] = c1[i, 2];
            }
        }

        /// <summary>
        /// Must be called after InitPar, or after m_cloud is replaced, before the next Run.
        /// </summary>
        public void MakeTree()
        {
            kd = new KDtree(m_cloud);
        }

        /// <summary>
        /// Builds R = Rz(a)·Ry(b)·Rx(c) from angles in radians; Run's angle formulas invert this
        /// layout.
        /// </summary>
        private double[,] RotMatrix(double a, double b, double c)
        {
            // x y z
            double[,] R = new double[3,3];
            double sa = Math.Sin(a);
            double ca = Math.Cos(a);
            double sb = Math.Sin(b);
            double cb = Math.Cos(b);
            double sc = Math.Sin(c);
            double cc = Math.Cos(c);

            R[0, 0] = ca * cb;
            R[0, 1] = ca * sb * sc - sa * cc;
            R[0, 2] = ca * sb * cc + sa * sc;
            R[1, 0] = sa * cb;
            R[1, 1] = sa * sb * sc + ca * cc;
            R[1, 2] = sa * sb * cc - ca * sc;
            R[2, 0] = -sb;
            R[2, 1] = cb * sc;
            R[2, 2] = cb * cc;
            return R;
        }
    }
}
