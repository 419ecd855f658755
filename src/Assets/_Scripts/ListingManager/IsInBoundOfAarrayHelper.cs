/*
 * Extension that reports whether an int is below a list's Count; with three items, 2 gives true
 * and 3 gives false.
 */
using System.Collections.Generic;
namespace Template

{
    public static class IsInBoundOfAarrayHelper
    {
        public static bool InBound<T>(this int index, IList<T> arr)
        {
            if (index < arr.Count)
            {
                return true;
            }
            return false;
        }
    }
}
