/*
 * Tests Reader on small text files: each of the three supported endings, sampling and scaling,
 * refusing other endings, and writing two clouds into one PCD. xUnit makes a new instance for each
 * test, so each test gets its own random temporary folder, removed with its files in Dispose.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace icpUI
{
    public class ReaderTests : IDisposable
    {
        /// <summary>
        /// This field order puts WIDTH and POINTS at indexes 5 and 7 of the lines, which the Write
        /// test checks.
        /// </summary>
        const string PcdHeader = "VERSION .5\nFIELDS x y z\nSIZE 4 4 4\nTYPE F F F\nCOUNT 1 1 1\nWIDTH 3\nHEIGHT 1\nPOINTS 3\nDATA ascii\n";

        readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public ReaderTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        string Save(string name, string text)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, text);
            return path;
        }

        static readonly double[,] Points = { { 1.5, 2.5, 3.5 }, { 4, 5, 6 }, { 7.25, 8, 9 } };

        [Theory]
        [InlineData("pcd")]
        [InlineData("csv")]
        [InlineData("ply")]
        public void ReadGivesTheFilesPointsInOrder(string format)
        {
            string text;
            switch (format)
            {
                case "pcd":
                    text = PcdHeader + "1.5 2.5 3.5\n4 5 6\n7.25 8 9\n";
                    break;
                case "csv":
                    // The reader must skip the title row and the id column.
                    text = "id,x,y,z\n0,1.5,2.5,3.5\n1,4,5,6\n2,7.25,8,9\n";
                    break;
                default:
                    // The PLY reader must pass comment lines, ignore three extra values per vertex
                    // and leave out the final face row.
                    text = "ply\nformat ascii 1.0\n" + string.Concat(Enumerable.Repeat("comment\n", 20))
                        + "end_header\n1.5 2.5 3.5 0 0 0\n4 5 6 0 0 0\n7.25 8 9 0 0 0\n3 0 1\n";
                    break;
            }

            Assert.Equal(Points, Reader.Read(Save("cloud." + format, text)));
        }

        [Fact]
        public void SampleKeepsEveryNthPointFromTheFirstAndMultiplierScales()
        {
            // The header says three points, yet all five lines are read: Sample 2 keeps 1, 3 and
            // 5.5, and Multiplier 10 makes them 10, 30 and 55.
            string path = Save("five.pcd", PcdHeader + "1 0 0\n2 0 0\n3 0 0\n4 0 0\n5.5 0 0\n");

            Assert.Equal(new double[,] { { 10, 0, 0 }, { 30, 0, 0 }, { 55, 0, 0 } }, Reader.Read(path, 2, 10));
        }

        [Fact]
        public void ReadGivesNullForAnotherEnding()
        {
            Assert.Null(Reader.Read(Save("cloud.txt", "1 2 3\n")));
        }

        [Fact]
        public void WriteMakesAFileThatReadsBackAsBothClouds()
        {
            string path = Path.Combine(folder, "pair.pcd");
            Reader.Write(path, new double[,] { { 1234.5, -2.25, 0 } }, Points);

            string[] header = File.ReadAllLines(path);
            Assert.Equal("WIDTH 4", header[5]);
            Assert.Equal("POINTS 4", header[7]);
            // The model cloud comes first, then the data, and WIDTH and POINTS count both: 1 + 3 =
            // 4.
            Assert.Equal(new double[,] { { 1234.5, -2.25, 0 }, { 1.5, 2.5, 3.5 }, { 4, 5, 6 }, { 7.25, 8, 9 } }, Reader.Read(path));
        }
    }
}
