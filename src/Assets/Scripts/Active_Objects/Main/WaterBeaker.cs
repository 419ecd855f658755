using UnityEngine;

namespace Competitive
{
    /// <summary>
    /// Holds only otherName and has no behaviour.
    /// </summary>
    public class WaterBeaker : MonoBehaviour
    {
        public string otherName;
    }
}
