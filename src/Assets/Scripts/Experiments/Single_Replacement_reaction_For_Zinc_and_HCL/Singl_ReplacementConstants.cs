/*
 * Holds fixed text labels for actions in the single replacement reaction, such as tong, zinc, NaOH
 * beaker and flame moves. Keeping them as shared constants gives each use of a label the same
 * spelling.
 */
using System.Linq;

namespace SingleReplacementReaction
{
    public static class LRSConstants
    {
        public const string PickUpTong = "Tong Picked Up ";
        public const string FillTongWithZinc = "Filled tong with zinc";
        public const string EmptyTongFromZinc = "Empty tong from zinc";
        public const string PickUpNaOHBeaker = "NaOH beaker picked up";
        public const string DragNaOHInPip = "Drag NaOH in pip";
        public const string MovedFlamToTube = "Moved flam to tube";
    }
}
