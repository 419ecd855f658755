/*
 * Holds an expected dropdown index and a completion flag that DropDownField sets.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ChemicalSedimentaryRocksdoIKnowAboutPine244 {
    public class DropDownItem : MonoBehaviour
    {
        public bool completed;
        public int index;
    }
}
