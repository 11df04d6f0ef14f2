/*
 * Checks the alignment pieces on point sets whose right answer is known. Setup plus repeated Run
 * must bring a shifted and turned copy back onto its model, and Res must repeat the last Run's
 * move. KDtree.NaiveClosest must find stored points exactly, and Svd must turn a cross-covariance
 * H into the rotation it came from, never a mirror. Cloud's fixed seed makes every call with the
 * same n return the same points.
 */
using System;
using Xunit;

namespace icpUI
{
    public class AlignmentTests
    {
        /// <summary>
        /// Random points in a 2-unit cube centred at c, with a fixed seed.
        /// </summary>
        static double[,] Cloud(int n, double c)
        {
            // Seed 7 is what lets two calls give identical clouds; with c = 5, for example, every
            // coordinate lies in [4, 6).
            Random random = new Random(7);
            double[,] cloud = new double[n, 3];
            for (int i = 0; i < n; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    cloud[i, j] = c + 2 * random.NextDouble() - 1;
                }
            }
            return cloud;
        }

        [Theory]
        [InlineData(false, 30)]
        [InlineData(true, 100)]
        public void StartAndRunBringTheMovedCloudBackOntoTheModel(bool flat, int runs)
        {
            double[,] cloud = Cloud(500, 5);
            // With flat set, every z is 5, a plane, and the test allows 100 runs instead of 30.
            for (int i = 0; flat && i < 500; i++)
            {
                cloud[i, 2] = 5;
            }
            Icp2 icp = new Icp2();
            // Model and data are the same cloud, so the shift and angle given here are the only
            // difference, and each point should return to its own place.
            icp.InitPar(cloud, cloud, 0.1, 0, 0.1);
            icp.MakeTree();
            icp.Run();
            double firstE = icp.E;
            for (int i = 1; i < runs; i++)
            {
                icp.Run();
            }

            Assert.True(icp.E < firstE / 10, "E went from " + firstE + " to " + icp.E);
            double farthest = 0;
            for (int i = 0; i < 500; i++)
            {
                double dx = icp.d_cloud[i, 0] - cloud[i, 0];
                double dy = icp.d_cloud[i, 1] - cloud[i, 1];
                double dz = icp.d_cloud[i, 2] - cloud[i, 2];
                farthest = Math.Max(farthest, Math.Sqrt(dx * dx + dy * dy + dz * dz));
            }
            // Points are compared by index, so this also requires d_cloud to keep the input order.
            Assert.True(farthest < 0.01, "a point ended " + farthest + " from its original");
        }

        [Fact]
        public void ResAppliesTheLastRunsMoveToTheCloudBeforeIt()
        {
            double[,] cloud = Cloud(300, 5);
            // Same seed, so moved starts as an exact copy of cloud before its 0.2 shift in x.
            double[,] moved = Cloud(300, 5);
            for (int i = 0; i < 300; i++)
            {
                moved[i, 0] += 0.2;
            }
            Icp2 icp = new Icp2();
            icp.Init(cloud, moved);
            icp.Run();
            icp.Run();
            // Clone makes a separate array, so the snapshot stays as it was before the third Run.
            double[,] before = (double[,])icp.d_cloud.Clone();
            icp.Run();

            double[,] res = icp.Res(before);
            for (int i = 0; i < 300; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    Assert.InRange(res[i, j] - icp.d_cloud[i, j], -1e-9, 1e-9);
                }
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void NaiveClosestReturnsAStoredPointWhenAskedForIt(bool flat)
        {
            double[,] cloud = Cloud(300, 0);
            for (int i = 0; flat && i < 300; i++)
            {
                cloud[i, 2] = 0;
            }
            KDtree kd = new KDtree(cloud);
            for (int i = 0; i < 300; i++)
            {
                double[] point = { cloud[i, 0], cloud[i, 1], cloud[i, 2] };
                // Each query sits on a stored point, so distance 0 makes that point the only right
                // answer; the flat case repeats this with every z equal.
                Assert.Equal(point, kd.NaiveClosest(kd, point));
            }
        }

        [Fact]
        public void SvdGivesTheRotationBetweenPointsAndTheirTurnedCopies()
        {
            // A turn of 0.3 about z after a turn of 0.2 about x.
            double cz = Math.Cos(0.3), sz = Math.Sin(0.3), cx = Math.Cos(0.2), sx = Math.Sin(0.2);
            double[,] rotation = { { cz, -sz * cx, sz * sx }, { sz, cz * cx, -cz * sx }, { 0, sx, cx } };
            double[,] cloud = Cloud(100, 0);
            double[,] H = new double[3, 3];
            for (int k = 0; k < 100; k++)
            {
                for (int i = 0; i < 3; i++)
                {
                    double turned = rotation[i, 0] * cloud[k, 0] + rotation[i, 1] * cloud[k, 1] + rotation[i, 2] * cloud[k, 2];
                    for (int j = 0; j < 3; j++)
                    {
                        // This sums p times its turned copy, transposed: H[j, i] adds p_j times
                        // (rotation p)_i.
                        H[j, i] += cloud[k, j] * turned;
                    }
                }
            }

            double[,] R = new Svd(H).R;
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    Assert.InRange(R[i, j] - rotation[i, j], -1e-6, 1e-6);
                }
            }
        }

        [Fact]
        public void SvdGivesNoTurnForADiagonalHAndNoMirrorForMirroredPoints()
        {
            // H = diag(3, 2, 1) is what points matched to themselves give, so no turn is the right
            // answer.
            double[,] R = new Svd(new double[,] { { 3, 0, 0 }, { 0, 2, 0 }, { 0, 0, 1 } }).R;
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    Assert.InRange(R[i, j] - (i == j ? 1 : 0), -1e-9, 1e-9);
                }
            }

            // The copies swap x and y, a mirror, and the nearest rotation has det 1.
            double[,] cloud = Cloud(100, 0);
            double[,] H = new double[3, 3];
            for (int k = 0; k < 100; k++)
            {
                for (int i = 0; i < 3; i++)
                {
                    for (int j = 0; j < 3; j++)
                    {
                        // The index 1 - i maps 0 to 1 and 1 to 0 and keeps 2, so each copy has x
                        // and y swapped.
                        H[j, i] += cloud[k, j] * cloud[k, i == 2 ? 2 : 1 - i];
                    }
                }
            }
            R = new Svd(H).R;
            // Cofactor expansion along the first row; a mirror would give -1.
            double det = R[0, 0] * (R[1, 1] * R[2, 2] - R[1, 2] * R[2, 1]) - R[0, 1] * (R[1, 0] * R[2, 2] - R[1, 2] * R[2, 0])
                + R[0, 2] * (R[1, 0] * R[2, 1] - R[1, 1] * R[2, 0]);
            Assert.InRange(det, 1 - 1e-6, 1 + 1e-6);
        }
    }
}
