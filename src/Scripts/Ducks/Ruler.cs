/*
 * Acts as the measuring station. When a box whose turn it is enters the trigger, it is moved to
 * its matching slot, given gravity, pinned against dragging and reset, and every other box's
 * collider is disabled so only one box is handled at a time. On exit the box loses its turn and
 * the next entry of WoodSampleRefernces.activeCubes gets it. RotateObject writes into
 * dimensionText and calls SetText, StopPanel and EnableBoxCollider as it steps through the
 * dimensions.
 */
using System;
using System.Collections.Generic;
using AutoLocalization;
using UnityEngine;
using UnityEngine.UI;
using Template;

namespace Wood
{
    using How_do_I_determine_the_density_of_some_objects;
    public class Ruler : MonoBehaviour
    {
        public static Ruler instanse;
        
        [SerializeField] List<string> cubesName = new List<string>();
        [SerializeField] List<Transform> pos = new List<Transform>();
        [SerializeField] private GameObject dimensionTexts;
        [SerializeField] GameObject dimensionspanel;
        [SerializeField] public Text dimensionText;
        [SerializeField] Text dimensionType;
        public GameObject[] allBox;
        private Dimensions dimensions;
        private RotateObject rotateObject;
        /// <summary>
        /// Counts box entries and is also the index of the next box to enable. TableManager.Reset
        /// sets it back to 0.
        /// </summary>
        [NonSerialized] public int counter = 0;
        
        private void Awake()
        {
            // The first Ruler to wake keeps the static reference; later ones leave it unchanged.
            if (instanse == null)
            {
                instanse = this;
            }
        }

        private void OnTriggerEnter(Collider other)
        {
            // cubesName and pos are parallel lists: the box named cubesName[i] is placed at
            // pos[i].
            for (int i = 0; i < cubesName.Count; i++)
            {
                if (other.name.Equals(cubesName[i]) && other.GetComponent<Cube>().canGetDimensions)
                {
                    DisableBoxCollider(other);
                    dimensionspanel.SetActive(true);
                    dimensions = other.GetComponent<Dimensions>();
                    rotateObject = other.GetComponent<RotateObject>();
                    
                    other.transform.position = pos[i].position;
                    other.GetComponent<Rigidbody>().isKinematic = false;
                    other.GetComponent<Rigidbody>().useGravity = true;
                    other.GetComponent<DragControl>().stopReset = true;
                    counter++;
                    dimensionTexts.SetActive(true);
                    other.GetComponent<DragControl>().stopDragging = true;
                    other.GetComponent<BoxCollider>().isTrigger = false;
                }
            }
        }

        private void OnTriggerExit(Collider other)
        {
            for (int i = 0; i < cubesName.Count; i++)
            {
                if (other.name.Equals(cubesName[i]) && other.GetComponent<Cube>().canGetDimensions)
                {
                    other.GetComponent<Cube>().canGetDimensions = false;
                    // The bounds check ends the hand-off after the last box. For example, with
                    // both arrays of length 3, counter 3 enables nothing.
                    if(counter < WoodSampleRefernces.instance.cubesGameobjects.Length && counter < WoodSampleRefernces.instance.activeCubes.Length)
                        WoodSampleRefernces.instance.activeCubes[counter].GetComponent<Cube>().canGetDimensions = true;
                }
            }
        }

        public void DisableBoxCollider(Collider box)
        {
            foreach (var t in allBox)
            {
                // The box that entered keeps its collider enabled.
                if (t.GetComponent<Collider>() != box)
                {
                    t.GetComponent<BoxCollider>().enabled = false;
                }
            }
        }
        
        public void EnableBoxCollider()
        {
            foreach (var t in allBox)
            {
                t.GetComponent<BoxCollider>().enabled = true;
            }
        }

        public void StopPanel()
        {
            // Clears both texts and hides the panel once RotateObject has finished the last
            // dimension.
            dimensionText.text = "";
            dimensionType.text = "";
            dimensionspanel.SetActive(false);
        }

        public void SetText(string text)
        {
            // The argument is a localization key. The looked-up text, line spacing and font all
            // come from the current language.
            dimensionType.text = AutoLocalization.LanguageManager.instance.GetMeaning(text);
            dimensionType.lineSpacing = AutoLocalization.LanguageManager.instance.GetLineSpace();
            dimensionType.font = AutoLocalization.LanguageManager.instance.GetFont();
        }
    }
}
