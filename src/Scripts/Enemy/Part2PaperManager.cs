/*
 * Tracks the papers of the second part. EndMix stops drag rotation, counts the mix and completes
 * the step once both bluePaper and redpaper report a count of one. MagChecker copies whether mag
 * is active onto the button. ChangeColor fades the mesh material to red over three seconds with
 * DOTween. ActiceDropDown unlocks the dropdowns.
 */
using UnityEngine;
using UnityEngine.UI;
using Template;
using TMPro;
using DG.Tweening;

namespace Acidic_or_basic_properties_of_oxides_of_some_elements
{
    public class Part2PaperManager : MonoBehaviour
    {

        RotateWhenDrag rotateWhenDrag;
        public string beaker;
        public int counter;
        public GameObject redpaper;
        public GameObject bluePaper;
        public Quaternion quat;
        public Button button;
        public GameObject mag;
        public Material mat;
        public MeshRenderer mesh;
        public Color red;
        public TMP_Dropdown dropdown;
        public TMP_Dropdown engDropDown;


        void Start()
        {
            rotateWhenDrag = GetComponent<RotateWhenDrag>();
        }

        public void EndMix()
        {
            rotateWhenDrag.enabled = false;
            counter++;
            // This component may itself be one of the two referenced papers, and each counter must
            // be exactly 1.
            if (bluePaper.GetComponent<Part2PaperManager>().counter == 1 && redpaper.GetComponent<Part2PaperManager>().counter == 1)
            {
                StepsOrderTemplate.instance.SetStepCompleted();
            }
        }

        public void MagChecker()
        {
            if (mag.active)
            {
                button.interactable = true;
            }
            else if (!mag.active)
            {
                button.interactable = false;
            }
        }

        public void ChangeColor()
        {
            mesh.material.DOColor(red, 3);
        }

        public void ActiceDropDown()
        {
            // The first dropdown unlocks only while the instruction list is at index 13, while
            // engDropDown unlocks on every call.
            if (ListInstructionsManager.instance.currentIndex == 13)
            {
                dropdown.interactable = true;
            }

            engDropDown.interactable = true;
        }
    }
}
