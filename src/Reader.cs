using System;
using System.Linq;

namespace icpUI
{
    static class Reader
    {
        /// <summary>
        /// The format is picked by the last three characters of the name, matched case-sensitively.
        /// Any other ending returns null. sample keeps every sample-th line and multiplier scales
        /// every coordinate.
        /// </summary>
        public static double[,] Read(string filename, int sample = 1, int multiplier = 1)
        {
            string s = filename.Substring(filename.Length - 3);
            // Splitting on '\n' alone leaves any '\r' at the end of each line's last field.
            string[] lines = System.IO.File.ReadAllText(filename).Split('\n');
            double[,] cloud;
            double[,] cloudRAW;

            switch (s)
            {
                case "pcd":

                    // pcd has 9 header lines, so point i is read from line i*sample + 9.
                    cloud = new double[lines.Length / sample - 9, 3];


                    for (int i = 0; i < lines.Length / sample - 10; i = i + 1)
                    {
                        string[] coordinates = lines[i * sample + 9].Split(new Char[] { ' ' });
                        for (int k = 0; k < 3; k++)
                        {
                            // Turning '.' into ',' and parsing in the current culture expects a
                            // culture whose decimal mark is a comma.
                            cloud[i, k] = Convert.ToDouble(coordinates[k].Replace('.', ',')) * multiplier;
                        }
                    }
                    break;

                case "csv":
                    // csv has one header line. Columns 1 to 3 hold x, y, z and column 0 is
                    // skipped.
                    cloud = new double[lines.Length / sample - 2, 3];

                    for (int i = 1; i < lines.Length / sample - 2; i = i + 1)
                    {
                        string[] coordinates = lines[i * sample + 1].Split(new Char[] { ',' });
                        for (int k = 1; k < 4; k++)
                        {

                            cloud[i - 1, k - 1] = Convert.ToDouble(coordinates[k].Replace('.', ',')) * multiplier;
                        }
                    }
                    break;

                case "ply":

                    // ply has 23 header lines. Reading stops at the first line with three or fewer
                    // space-separated fields.
                    cloudRAW = new double[lines.Length / sample - 23, 3];

                    int row;
                    for (row = 1; row < lines.Length / sample - 23; row = row + 1)
                    {
                        string[] coordinates = lines[row * sample + 23].Split(new Char[] { ' ' });
                        if (coordinates.Length > 3)
                        {

                            for (int k = 1; k < 4; k++)
                            {
                                cloudRAW[row - 1, k - 1] = Convert.ToDouble(coordinates[k - 1].Replace('.', ',')) * multiplier;
                            }
                        }
                        else
                        {
                            break;
                        }

                    }

                    // Keeps at most row + 1 rows of the raw buffer.
                    cloud = new double[Math.Min(row + 1, cloudRAW.GetLength(0)), 3];

                    for (int j = 0; j < cloud.GetLength(0); j++)
                    {
                        for (int k = 0; k < 3; k++)
                        {
                            cloud[j, k] = cloudRAW[j, k];
                        }
                    }

                    break;
                default:
                    return null;
            }

            return cloud;

        }

        /// <summary>
        /// Writes both clouds to one ASCII file, with the header first, then cloud rows, then
        /// cloud2 rows. "N6" gives six decimals, and commas become dots.
        /// </summary>
        public static void Write(string filename, double[,] cloud, double[,] cloud2)
        {

            int length1 = cloud.GetLength(0);
            int length2 = cloud2.GetLength(0);
            string[] lines = new string[length1 + length2 + 1];

            // This single entry holds the whole header with embedded '\n', so the file gets
            // several header lines followed by length1 + length2 point lines.
            lines[0] =
"VERSION .5\nFIELDS x y z\nSIZE 4 4 4\nTYPE F F F\nCOUNT 1 1 1\n"
+ (length1 + length2).ToString()
+ "\nHEIGHT 1\nPOINTS" + (length1 + length2).ToString()
+ "\nDATA ascii";


            for (int i = 0; i < length1; i++)
            {
                lines[i + 1] = (cloud[i, 0].ToString("N6") + " "
                + cloud[i, 1].ToString("N6") + " "
                + cloud[i, 2].ToString("N6")).Replace(',', '.');
            }
            for (int i = 0; i < length2; i++)
            {
                lines[length1 + i + 1] = (cloud2[i, 0].ToString("N6") + " "
                + cloud2[i, 1].ToString("N6") + " "
                + cloud2[i, 2].ToString("N6")).Replace(',', '.');
            }

            System.IO.File.WriteAllLines(filename, lines);
        }
    }
}
