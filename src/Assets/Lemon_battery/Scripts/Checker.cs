/*
 * Holds seven inspector-editable flags for the lemon battery's build state, each exposed through a
 * read-write property that other scripts set and read; no logic runs here.
 */
using UnityEngine;

namespace Lemon_battery
{
    public class Checker : MonoBehaviour
    {
        [SerializeField] bool isCliped;
        [SerializeField] bool isClicked;
        [SerializeField] bool isWireClicked;
        [SerializeField] bool isNailWireFixed;
        [SerializeField] bool isBlackClipsFixed;
        [SerializeField] bool isRedClipsFixed;
        [SerializeField] bool isLightPart;
        /// <summary>
        /// Each property reads and writes its serialized field directly, so inspector values and
        /// code changes share one store.
        /// </summary>
        public bool IsCliped { get => isCliped; set => isCliped = value; }
        public bool IsClicked { get => isClicked; set => isClicked = value; }
        public bool IsWireClicked { get => isWireClicked; set => isWireClicked = value; }
        public bool IsNailWireFixed { get => isNailWireFixed; set => isNailWireFixed = value; }
        public bool IsBlackClipsFixed { get => isBlackClipsFixed; set => isBlackClipsFixed = value; }
        public bool IsRedClipsFixed { get => isRedClipsFixed; set => isRedClipsFixed = value; }
        public bool IsLightPart { get => isLightPart; set => isLightPart = value; }
    }
}
