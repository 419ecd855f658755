/*
 * Singleton that lets the user pick one wood sample. ActiveCurrentSample hides the placeholder and
 * every sample, then shows the chosen one. SetWoodValues then locks all cubes and unlocks only the
 * first child cube of that sample for weighing, measuring and dragging. It also hides the wood
 * type panel and marks the ChooseWoodClass step complete.
 */
using UnityEngine;
using Template;
namespace How_do_I_determine_the_density_of_some_objects
{
    using Wood;
    public class WoodSampleRefernces : MonoBehaviour
    {
        public static WoodSampleRefernces instance;
        public GameObject[] woodSamples;
        public GameObject tempWoodSamples;
        public int currrentIndex;
        public bool[] doneWoodIndex;
        public GameObject[] cubesGameobjects;
        public GameObject[] activeCubes;
        public GameObject sampleButton;



        private void Awake()
        {
            instance = this;
            // activeCubes holds three entries, so each sample may have at most three child cubes
            // for the copy loop in SetWoodValues.
            activeCubes = new GameObject[3];
        }

        public void ActiveCurrentSample(int index)
        {
            tempWoodSamples.SetActive(false);
            foreach (var item in woodSamples)
            {
                item.SetActive(false);
            }
            currrentIndex = index;
            woodSamples[index].SetActive(true);
            SetWoodValues();
        }

        void SetWoodValues()
        {
            for (int i = 0; i < cubesGameobjects.Length; i++)
            {
                cubesGameobjects[i].GetComponent<Cube>().canWeight = false;
                cubesGameobjects[i].GetComponent<Cube>().canGetDimensions = false;
                cubesGameobjects[i].GetComponent<DragControl>().stopDragging = true;
            }
            for (int i = 0; i < woodSamples[currrentIndex].transform.childCount; i++)
            {
                activeCubes[i] = woodSamples[currrentIndex].transform.GetChild(i).gameObject;

            }

            activeCubes[0].GetComponent<Cube>().canWeight = true;
            activeCubes[0].GetComponent<Cube>().canGetDimensions = true;
            activeCubes[0].GetComponent<DragControl>().stopDragging = false;
            UiReference.instance.WoodTypePanel.SetActive(false);
            StepsOrderManager.instance.SetStepCompleted(EventStepType.ChooseWoodClass);

        }
    }
}
