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

        [Fact]
        public void StartAndRunBringTheMovedCloudBackOntoTheModel()
        {
            double[,] cloud = Cloud(500, 0);
            Icp2 icp = new Icp2();
            icp.InitPar(cloud, cloud, 0.1, 0, 0.1);
            icp.MakeTree();
            icp.Run();
            double firstE = icp.E;
            for (int i = 0; i < 29; i++)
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
            Assert.True(farthest < 0.01, "a point ended " + farthest + " from its original");
        }
    }
}
