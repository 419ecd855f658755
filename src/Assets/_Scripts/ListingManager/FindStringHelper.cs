/*
 * String extension methods that search an array one element at a time for an exact, case-sensitive
 * match.
 */
using UnityEngine;
namespace Template
{
    public static class FindStringHelper
    {
        public static bool InArray(this string otherName, string[] arr)
        {
            for (int i = 0; i < arr.Length; i++)
            {
                if (otherName == arr[i])
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the position of the first match, or -1 if none; for example, "b" in
        /// {"a","b","b"} gives 1.
        /// </summary>
        public static int IndexInArray(this string otherName, string[] arr)
        {
            for (int i = 0; i < arr.Length; i++)
            {
                if (otherName == arr[i])
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
