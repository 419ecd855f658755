/*
 * Singleton that tracks experiment progress. AllSpoonsCut and AllPartsFixed count finished items;
 * when all are done, they complete the matching step in StepsOrderTemplate and re-enable step
 * switching. BlockSpoons locks the spoons.
 */
using DG.Tweening.Plugins;
using DG.Tweening.Plugins.Options;
using DG.Tweening.Core;
using DG.Tweening;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using Template;
using UnityEngine.Video;
using UnityEngine;
using UnityEngine.UI;
namespace Water_energy
{
    public class ExperimentManager : MonoBehaviour
    {
        public static ExperimentManager instance;

        public SpoonHelper[] spoons;
        public GameObject[] spoonEvent;

        public GameObject[] parts;

        public GameObject cutter;
        public Quaternion rotateValue;

        void Awake()
        {
            instance = this;
        }

        /// <summary>
        /// The count is checked inside the loop, so it can only match on the last pass. With three
        /// spoons all cut, it reaches 3 at index 2 and completes step 3 once; with an empty array
        /// nothing happens. It also sets the cutter's drag rotation to rotateValue.
        /// </summary>
        public void AllSpoonsCut()
        {
            var counter = 0;
            for (int i = 0; i < spoons.Length; i++)
            {
                if (spoons[i].isCut)
                {
                    counter++;
                }
                if (counter == spoons.Length)
                {
                    StepsOrderTemplate.instance.SetStepCompleted(3);
                    cutter.GetComponent<RotateWhenDrag>().rotationValues = rotateValue;
                    if (EventsManager.instance)
                    {
                        EventsManager.instance.EnableSwitchStepsOrder();
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as AllSpoonsCut, but it counts parts active in the hierarchy and completes
        /// step 5.
        /// </summary>
        public void AllPartsFixed()
        {
            var count = 0;
            for (int i = 0; i < parts.Length; i++)
            {
                if (parts[i].activeInHierarchy)
                {
                    count++;
                }
                if (count == parts.Length)
                {
                    StepsOrderTemplate.instance.SetStepCompleted(5);
                    if (EventsManager.instance)
                    {
                        EventsManager.instance.EnableSwitchStepsOrder();
                    }
                }
            }
        }

        /// <summary>
        /// Each spoonEvent object must carry both DragGameObject and ObjectHight.
        /// </summary>
        public void BlockSpoons()
        {
            for (int i = 0; i < spoonEvent.Length; i++)
            {
                spoonEvent[i].GetComponent<DragGameObject>().blockDrag = true;
                spoonEvent[i].GetComponent<ObjectHight>().enabled = false;
            }
        }
    }
}
