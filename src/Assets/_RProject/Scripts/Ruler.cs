/*
 * Trigger zone where cubes are measured. A listed cube entering with canGetDimensions set is
 * snapped to its matching pos slot and given gravity and a solid collider so it rests there. It is
 * locked against dragging and snap-back, every other box collider in allBox is switched off, the
 * dimension panel opens and counter goes up. When the cube leaves it can no longer be measured,
 * and the activeCubes entry at counter becomes measurable, so cubes take turns. RotateObject
 * drives the panel text and ends the session through EnableBoxCollider and StopPanel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using AutoLocalization;

namespace How_do_I_determine_the_density_of_some_objects
{
    public class Ruler : MonoBehaviour
    {
        [SerializeField] private List<string> cubesName = new List<string>();
        /// <summary>
        /// One position per cubesName entry, matched by index, so this list must be at least as
        /// long as cubesName.
        /// </summary>
        [SerializeField] private List<Transform> pos = new List<Transform>();
        [SerializeField] GameObject dimensionTexts;
        [SerializeField] GameObject dimensionspanel;
        [SerializeField] public Text dimensionText;
        [SerializeField] private Text dimensionType;//this to set language
        public static Ruler instanse;
        Dimensions dimensions;
        public GameObject[] allBox;
        RotateObject rotateObject;
        /// <summary>
        /// Cubes measured so far, also the activeCubes index of the next cube to unlock;
        /// TableManager.Reset sets it back to 0.
        /// </summary>
        [System.NonSerialized] public int counter;
        void Awake()
        {
            // Only the first Ruler to wake becomes instanse.
            if (!instanse)
                instanse = this;
        }
        private void OnTriggerEnter(Collider other)
        {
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
                    if (counter < WoodSampleRefernces.instance.cubesGameobjects.Length && counter < WoodSampleRefernces.instance.activeCubes.Length)
                    {
                        WoodSampleRefernces.instance.activeCubes[counter].GetComponent<Cube>().canGetDimensions = true;
                    }
                }
            }
        }
        /// <summary>
        /// Comparing each Collider with the entering one keeps that cube's collider enabled while
        /// all other boxes in allBox are switched off.
        /// </summary>
        public void DisableBoxCollider(Collider box)
        {
            foreach (var item in allBox)
            {
                if (item.GetComponent<Collider>() != box)
                {
                    item.GetComponent<BoxCollider>().enabled = false;
                }
            }
        }
        public void EnableBoxCollider()
        {
            foreach (var item in allBox)
            {
                item.GetComponent<BoxCollider>().enabled = true;
            }
        }
        public void StopPanel()
        {
            dimensionText.text = "";
            dimensionType.text = "";
            dimensionspanel.SetActive(false);
        }
        /// <summary>
        /// Looks up the localized label for a key and applies the line spacing and font that
        /// LanguageManager gives.
        /// </summary>
        public void SetText(string text)
        {
            dimensionType.text = LanguageManager.instance.GetMeaning(text);
            dimensionType.lineSpacing = LanguageManager.instance.GetLineSpace();
            dimensionType.font = LanguageManager.instance.GetFont();
        }
    }
}
