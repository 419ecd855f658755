/*
 * Advances through a sequence of angle papers. NextPaper slides the current paper to a parked
 * position and reparents it. It then resets pins, activates the next paper and hands that paper's
 * correct refraction angle to ExperimentManager.
 */
using UnityEngine;
using DG.Tweening;

namespace Refraction
{
    /// <summary>
    /// <class name="AnglesPaperManager">
    /// Handle Changing angle paper
    /// </class>
    public class AnglesPaperManager : MonoBehaviour
    {
        public static AnglesPaperManager instance;

        [Header("Position Reference")]
        [SerializeField] Transform pos;
        [Space]
        [SerializeField] Transform anglesParentHolder;
        [SerializeField] AnglePaper []  anglePapers;
        int currecntActiveIndex;
        void Awake()
        {
            // Keeps the first instance; later ones leave instance unchanged.
            if (instance == null)
            {
                instance = this;
            }
        }

        /// <summary>
        /// Returns the first paper, in array order, whose own active flag is set, or null when none
        /// is.
        /// </summary>
        public AnglePaper GetActivePaper()
        {
            foreach (var item in anglePapers)
            {
                if (item.gameObject.activeSelf)
                {
                    return item;
                }
            }
            return null;
        }
        public void NextPaper()
        {
            currecntActiveIndex++;
            MovePaper();
        }

        void MovePaper()
        {
            // Index minus one is the outgoing paper; everything in the callback waits for the
            // one-second move. currecntActiveIndex has to stay below anglePapers.Length.
            anglePapers[currecntActiveIndex - 1].gameObject.transform.DOMove(pos.position, 1f).OnComplete(() =>
            {
                anglePapers[currecntActiveIndex - 1].transform.SetParent(anglesParentHolder);
                ExperimentManager.instance.ResetPins();
                anglePapers[currecntActiveIndex].gameObject.SetActive(true);
                if (ExperimentManager.instance.isRepeatStep())
                {
                    anglePapers[currecntActiveIndex].GetComponent<BoxCollider>().enabled = true;
                }
                ExperimentManager.instance.refractionAngle = anglePapers[currecntActiveIndex].correctRefractionAngle;
            });
        }
    }
}
