/*
 * Holds inspector-set references (a name string, an array of drip objects and a spoon) plus a
 * public move flag and index; it has no behaviour of its own.
 */
using Template;
using UnityEngine;

namespace Heateing_Curve
{
    public class BeakerFilled : MonoBehaviour
    {
        public static BeakerFilled instance;

        [SerializeField]
        private string heater;

        [SerializeField]
        private GameObject[] drips;

        [SerializeField]
        private GameObject spoon;

        public bool isMove;

        public int index;
    }
}
