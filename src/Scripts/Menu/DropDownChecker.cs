/*
 * Once the first four dropDown objects all have their DropDownItem marked completed, DropDownCheck
 * has tabletFocus put the tablet back. GoNext completes the current step.
 */
using UnityEngine;
using Template;
using TMPro;

namespace Acidic_or_basic_properties_of_oxides_of_some_elements
{
    public class DropDownChecker : MonoBehaviour
    {
        public GameObject[] dropDown;
        public TabletFocusOn tabletFocus;

        void Start()
        {

        }

        public void DropDownCheck()
        {
            // Needs at least four entries, each carrying a DropDownItem; any entries past the
            // fourth are ignored.
            if (dropDown[0].GetComponent<DropDownItem>().completed &&
                dropDown[1].GetComponent<DropDownItem>().completed &&
                dropDown[2].GetComponent<DropDownItem>().completed &&
                dropDown[3].GetComponent<DropDownItem>().completed)
            {
                tabletFocus.PutObjectBack();
            }
        }

        public void GoNext()
        {
            StepsOrderTemplate.instance.SetStepCompleted();
        }
    }
}
