/*
 * Holds fragments for wood cube action labels. The space at the start or end of each value stays
 * in any text built by joining them.
 */
namespace Wood
{
    public static class LRSConstants
    {
        public const string PickUp = "Pick Up ";
        public const string Return = " return";
        public const string OnWeight = " in weight";
        public const string OnRuler = " in Ruler";
      public const string Rotate = " is Rotate";
    }
}
