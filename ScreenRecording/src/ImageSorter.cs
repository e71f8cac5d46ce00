using System.Collections.Generic;

namespace ScreenRecording
{
    public class ImageSorter : IComparer<string>
    {
        /// <summary>
        /// Natural order comparison: digit runs compare by numeric value, so "2.jpg" sorts before
        /// "10.jpg". Null sorts before any string.
        /// </summary>
        public int Compare(string x, string y)
        {
            if (x == null && y == null)
            {
                return 0;
            }

            if (x == null)
                return -1;

            if (y == null)
                return 1;

            int lenX = x.Length;
            int lenY = y.Length;

            int indexX = 0, indexY = 0;
            while (indexX < lenX && indexY < lenY)
            {
                if (char.IsDigit(x[indexX]) && char.IsDigit(y[indexY]))
                {
                    // Digit runs are built up in a long; very long runs overflow silently.
                    long numX = 0, numY = 0;

                    while (indexX < lenX && char.IsDigit(x[indexX]))
                    {
                        numX = numX * 10 + (x[indexX] - '0');
                        indexX++;
                    }

                    while (indexY < lenY && char.IsDigit(y[indexY]))
                    {
                        numY = numY * 10 + (y[indexY] - '0');
                        indexY++;
                    }

                    // Equal numbers with different leading zeros, such as "01" and "1", compare
                    // equal here and go on to the next characters.
                    if (numX != numY)
                        return (numX < numY) ? -1 : 1;
                }

                // Checks the bounds again because a digit run may have consumed the rest of either
                // string.
                if (indexX < lenX && indexY < lenY && x[indexX] != y[indexY])
                {
                    return (x[indexX] < y[indexY]) ? -1 : 1;
                }

                indexX++;
                indexY++;
            }

            // When one string is a prefix of the other, the shorter one sorts first.
            return lenX - lenY;
        }
    }
}
