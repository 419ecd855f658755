/*
 * Supplies a fixed room temperature of 25 through a static getter.
 */
namespace ReactionOfMetalsWithWater
{
    public static class RoomTemp
    {
        private static float roomTemp = 25f;
        public static float getRoomTemp()
        {
            return roomTemp;
        }
    }
}
