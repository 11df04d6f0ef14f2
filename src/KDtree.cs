using System;
using System.Linq;

namespace icpUI
{
    /// <summary>
    /// Each node stores the median point of its subset on axis depth % 3. Rows sorted before it go
    /// left and rows after it go right. A node with n = 0 is an empty leaf.
    /// </summary>
    class KDtree
    {


        public int axis;
        public int n;
        public double med;

        // Coordinates of pivot point in current node
        public double[] point;

        // Depth of the node
        public int depth;

        public KDtree left;
        public KDtree right;

        public KDtree(double[,] points, int depth = 0)
        {
            this.depth = depth;
            point = new double[3];
            n = points.GetLength(0);

            if (n > 0)
            {
                axis = depth % 3;
                // After the sort the pivot is row n/2. With n = 5, rows 0-1 go left, row 2 is the
                // pivot and rows 3-4 go right. With n = 4 the split is 2 left and 1 right.
                points = points.OrderBy(x => x[axis]);
                med = points[n / 2, axis];
                for (int i = 0; i < 3; i++)
                {
                    point[i] = points[n / 2, i];
                }

                double[,] a = new double[n / 2, 3];
                // n - n/2 - 1 leaves out the pivot. With n = 1 both children get zero rows, which
                // ends the recursion.
                double[,] b = new double[n - n / 2 - 1, 3];
                for (int j = 0; j < 3; j++)
                {
                    for (int i = 0; i < n / 2; i++)
                    {
                        a[i, j] = points[i, j];

                    }
                    for (int i = n / 2 + 1; i < n; i++)
                        b[i - n / 2 - 1, j] = points[i, j];
                }

                left = new KDtree(a, depth + 1);
                right = new KDtree(b, depth + 1);
            }
        }

        /// <summary>
        /// Naive closest search
        /// returns the closest node to the query point
        /// </summary>
        /// <param name="root"></param> root of the tree
        /// <param name="Point"></param> search point
        /// <param name="Depth"></param> depth of current search. Start at 0.
        /// <param name="closest"></param> closest until now. Start with null.
        /// <returns></returns> closest node
        public double[] NaiveClosest(KDtree root, double[] Point, int Depth = 0, double[] closest = null)
        {
            // Follows a single path from root to a leaf, branching only on a tie, and keeps the
            // nearer of the candidate and each node passed. An empty root with no candidate
            // returns null.
            if (root.n <= 0)
            {
                return closest;
            }

            // Depth must track node depth from the root, so that d equals the axis the node was
            // split on.
            int d = Depth % 3;

            double[] nextClos = new double[3];

            if (closest == null || Dist(Point, closest) > Dist(Point, root.point))
            {
                for (int i = 0; i < 3; i++)
                {
                    nextClos[i] = root.point[i];
                }
            }
            else
            {
                nextClos = closest;
            }

            // Rows equal to the pivot on the split coordinate lie on both sides, so a tie follows
            // both paths and keeps the nearer answer.
            if (Point[d] == root.point[d])
            {
                double[] leftClos = NaiveClosest(root.left, Point, Depth + 1, nextClos);
                double[] rightClos = NaiveClosest(root.right, Point, Depth + 1, nextClos);
                return Dist(Point, leftClos) < Dist(Point, rightClos) ? leftClos : rightClos;
            }
            if (Point[d] < root.point[d])
            {
                return NaiveClosest(root.left, Point, Depth + 1, nextClos);
            }
            else
            {
                return NaiveClosest(root.right, Point, Depth + 1, nextClos);
            }
        }

        /// <summary>
        /// Starts with k placeholder candidates at (100000, 100000, 100000). At each node the pivot
        /// replaces the first candidate farther away than it, and setting j = k stops after that
        /// one replacement.
        /// </summary>
        public double[,] NaiveClosest_K(KDtree root, double[] Point, int k, int Depth = 0, double[,] closest = null)
        {
            if (closest == null)
            {
                closest = new double[k,3];
                for (int i = 0; i < k; ++i)
                {
                    for (int j = 0; j < 3; j++)
                    {
                        closest[i, j] = 100000;
                    }
                }
            }
            if (root.n <= 0)
            {
                return closest;
            }
            int d = Depth % 3;

            double[,] nextClos = new double[k,3];
            for (int i = 0; i < k; ++i)
            {
                for (int j = 0; j < 3; j++)
                {
                    nextClos[i, j] = closest[i,j];
                }
            }

            for (int j = 0; j < k; ++j)
            {
                if (Dist_K(Point, closest, j) > Dist(Point, root.point))
                {
                    nextClos[j, 0] = root.point[0];
                    nextClos[j, 1] = root.point[1];
                    nextClos[j, 2] = root.point[2];
                    j = k;
                }
            }

            if (Point[d] < root.point[d])
            {
                return NaiveClosest_K(root.left, Point, k, Depth + 1, nextClos);
            }
            else
            {
                return NaiveClosest_K(root.right, Point, k, Depth + 1, nextClos);
            }
        }

        private double Dist_K(double[] a, double[,] b, int i) //Distance function.
        {
            double dx, dy, dz;
            dx = a[0] - b[i, 0];
            dy = a[1] - b[i, 1];
            dz = a[2] - b[i, 2];
            return Math.Sqrt((dx * dx) + (dy * dy) + (dz * dz));
        }

        private double Dist(double[] a, double[] b) //Distance function.
        {
            double dx, dy, dz;
            dx = a[0] - b[0];
            dy = a[1] - b[1];
            dz = a[2] - b[2];
            return Math.Sqrt((dx * dx) + (dy * dy) + (dz * dz));
        }
    }

}
