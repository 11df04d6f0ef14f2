/*
 * Loads a point cloud from a .pcd, .csv or .ply text file into an n×3 array, and writes two clouds
 * into one ASCII file. Read picks the format from the last three characters of the file name. It
 * skips a fixed number of header lines, takes every sample-th data line and multiplies each
 * coordinate by multiplier. Write's header has nine lines, the same number Read skips for pcd.
 */
using System;
using System.Globalization;
using System.Linq;

namespace icpUI
{
    static class Reader
    {
        public static double[,] Read(string filename, int sample = 1, int multiplier = 1)
        {
            // The match is exact and case-sensitive, so "PCD" or any other ending reaches default
            // and returns null.
            string s = filename.Substring(filename.Length - 3);
            // Splitting on '\n' alone leaves any '\r' at the end of each line's last field. The
            // white space at the end is trimmed, so every line after the header is a data line.
            string[] lines = System.IO.File.ReadAllText(filename).TrimEnd().Split('\n');
            double[,] cloud;
            double[,] cloudRAW;

            switch (s)
            {
                case "pcd":

                    cloud = new double[(lines.Length - 9 + sample - 1) / sample, 3];


                    for (int i = 0; i < cloud.GetLength(0); i = i + 1)
                    {
                        // Fields are split on single spaces, and the first three are x, y and z.
                        string[] coordinates = lines[i * sample + 9].Split(new Char[] { ' ' });
                        for (int k = 0; k < 3; k++)
                        {
                            cloud[i, k] = Convert.ToDouble(coordinates[k], CultureInfo.InvariantCulture) * multiplier;
                        }
                    }
                    break;

                case "csv":
                    cloud = new double[(lines.Length - 1 + sample - 1) / sample, 3];

                    for (int i = 0; i < cloud.GetLength(0); i = i + 1)
                    {
                        // Column 0 is skipped; columns 1 to 3 hold x, y and z.
                        string[] coordinates = lines[i * sample + 1].Split(new Char[] { ',' });
                        for (int k = 1; k < 4; k++)
                        {

                            cloud[i, k - 1] = Convert.ToDouble(coordinates[k], CultureInfo.InvariantCulture) * multiplier;
                        }
                    }
                    break;

                case "ply":

                    cloudRAW = new double[(lines.Length - 23 + sample - 1) / sample, 3];

                    int row;
                    for (row = 0; row < cloudRAW.GetLength(0); row = row + 1)
                    {
                        string[] coordinates = lines[row * sample + 23].Split(new Char[] { ' ' });
                        // Reading stops at the first line with three or fewer fields.
                        if (coordinates.Length > 3)
                        {

                            for (int k = 1; k < 4; k++)
                            {
                                cloudRAW[row, k - 1] = Convert.ToDouble(coordinates[k - 1], CultureInfo.InvariantCulture) * multiplier;
                            }
                        }
                        else
                        {
                            break;
                        }

                    }

                    // Keeps the row vertices read before the stop.
                    cloud = new double[row, 3];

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
        /// cloud2 rows, with six decimals and '.' as the decimal mark.
        /// </summary>
        public static void Write(string filename, double[,] cloud, double[,] cloud2)
        {

            int length1 = cloud.GetLength(0);
            int length2 = cloud2.GetLength(0);
            string[] lines = new string[length1 + length2 + 1];

            // The header is one string with '\n' inside. WriteAllLines adds the platform newline
            // after each element, and Read's split on '\n' handles both. WIDTH and POINTS are the
            // combined count, so 100 and 50 rows give 150.
            lines[0] =
"VERSION .5\nFIELDS x y z\nSIZE 4 4 4\nTYPE F F F\nCOUNT 1 1 1\nWIDTH "
+ (length1 + length2).ToString()
+ "\nHEIGHT 1\nPOINTS " + (length1 + length2).ToString()
+ "\nDATA ascii";


            for (int i = 0; i < length1; i++)
            {
                lines[i + 1] = (cloud[i, 0].ToString("F6", CultureInfo.InvariantCulture) + " "
                + cloud[i, 1].ToString("F6", CultureInfo.InvariantCulture) + " "
                + cloud[i, 2].ToString("F6", CultureInfo.InvariantCulture));
            }
            for (int i = 0; i < length2; i++)
            {
                lines[length1 + i + 1] = (cloud2[i, 0].ToString("F6", CultureInfo.InvariantCulture) + " "
                + cloud2[i, 1].ToString("F6", CultureInfo.InvariantCulture) + " "
                + cloud2[i, 2].ToString("F6", CultureInfo.InvariantCulture));
            }

            System.IO.File.WriteAllLines(filename, lines);
        }
    }
}
