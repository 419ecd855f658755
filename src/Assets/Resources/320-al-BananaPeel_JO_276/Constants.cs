/*
 * Message keys passed to MessageRobot. ExperimentManager.AllHaveBanana shows AlertCloseTap.
 */
namespace BananaPeel_JO_276
{
    public static class Constants
    {
        public static string AlertCloseTap = "AlertCloseTap";
        public static string AlertAddMorePulb = "AlertAddMorePulb";
    }
}
