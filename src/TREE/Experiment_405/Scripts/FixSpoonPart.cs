/*
 * Swaps a spoon's old part for its new one when the object named "FaleenNew" touches it, but only
 * while the instruction index is 5. It then asks ExperimentManager whether every part is now
 * fixed.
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
namespace Water_energy
{
    public class FixSpoonPart : MonoBehaviour
    {
        public GameObject oldPart;
        public GameObject newPart;
        public bool fixComplete;
        void OnTriggerEnter(Collider other)
        {
            if (ListInstructionsManager.instance.currentIndex == 5)
            {
                if (other.gameObject.name == "FaleenNew")
                {
                    oldPart.SetActive(false);
                    newPart.SetActive(true);
                    fixComplete = true;

                    ExperimentManager.instance.AllPartsFixed();
                }
            }
        }
    }
}
