/*
 * Carries a public tissue flag that this class itself neither sets nor reads.
 */
using UnityEngine;

namespace BananaPeel_JO_276
{
    public class CheckTissue : MonoBehaviour
    {
        public bool isHaveTissue;

    }
}
