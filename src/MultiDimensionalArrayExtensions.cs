/*
 * Sorts the rows of a two-dimensional array by a key taken from each row and returns a new array,
 * leaving the source unchanged. Each row is copied lazily into its own one-dimensional array.
 * LINQ's stable OrderBy or OrderByDescending sorts those rows, and the result is packed back into
 * a rectangular array. KDtree uses OrderBy to sort points on its split axis.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace icpUI
{
    public static class MultiDimensionalArrayExtensions
    {
        public static T[,] OrderBy<T>(this T[,] source, Func<T[], T> keySelector)
        {
            return source.ConvertToSingleDimension().OrderBy(keySelector).ConvertToMultiDimensional();
        }

        public static T[,] OrderByDescending<T>(this T[,] source, Func<T[], T> keySelector)
        {
            return source.ConvertToSingleDimension().OrderByDescending(keySelector).ConvertToMultiDimensional();
        }

        private static IEnumerable<T[]> ConvertToSingleDimension<T>(this T[,] source)
        {
            for (int row = 0; row < source.GetLength(0); row++)
            {
                T[] arRow = new T[source.GetLength(1)];
                for (int col = 0; col < source.GetLength(1); col++)
                {
                    arRow[col] = source[row, col];
                }
                yield return arRow;
            }
        }

        private static T[,] ConvertToMultiDimensional<T>(this IEnumerable<T[]> source)
        {
            T[][] rows = source.ToArray();
            // An empty source gives a 0×0 array; otherwise the first row gives the column count,
            // since all rows share one length.
            int columns = rows.Length != 0 ? rows[0].Length : 0;
            T[,] result = new T[rows.Length, columns];
            for (int i = 0; i < rows.GetLength(0); i++)
            {
                for (int j = 0; j < columns; j++)
                {
                    result[i, j] = rows[i][j];
                }
            }
            return result;
        }
    }
}
