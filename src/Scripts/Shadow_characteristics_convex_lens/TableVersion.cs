/*
 * Holds an array of text cells assigned in the Inspector.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Shadow_characteristics_convex_lens
{
    public class TableVersion : MonoBehaviour
    {
        public Text[] Cells;
    }
}
