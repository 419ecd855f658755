/*
 * Minimum and maximum X and Y limits, serialized for editing and JSON copying.
 */
namespace Template
{
    [System.Serializable]
    public class ClampValues
    {
        public float minX;
        public float maxX;
        public float minY;
        public float maxY;
    }
}
