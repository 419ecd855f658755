/*
 * Handles cutting the object named "Faleen". On first contact it locks the tool, starts the cutter
 * animation and hands EndCut to SpatulaMixAnmation as the completion callback. EndCut restores the
 * tool, swaps the old object for the new one, unlocks every spoon in the spoon array and completes
 * step 4.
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
    public class FaleenCutEvent : MonoBehaviour
    {
        Animator cutterPart;
        DragGameObject dragGame;
        RepostionObject repostionObject;
        RotateWhenDrag rotateWhenDrag;
        SpatulaMixAnmation spatulaMix;

        Collider collider;

        public GameObject newFaleen;

        public GameObject oldFaleen;

        public GameObject[] spoon;
        /// <summary>
        /// Set on the first cut and never cleared here, so a cut runs only once per instance.
        /// </summary>
        bool isCutting;
        void Awake()
        {
            this.dragGame = GetComponent<DragGameObject>();
            this.collider = GetComponent<Collider>();
            this.repostionObject = GetComponent<RepostionObject>();
            this.rotateWhenDrag = GetComponent<RotateWhenDrag>();
            this.cutterPart = GetComponent<Animator>();
            this.spatulaMix = GetComponent<SpatulaMixAnmation>();
        }

        /// <summary>
        /// Disabling the collider and dragging keeps the tool still while the mix animation plays.
        /// </summary>
        void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.name == "Faleen")
            {
                if (!isCutting)
                {
                    cutterPart.SetBool("FaleenCut", true);
                    this.collider.enabled = false;
                    this.repostionObject.activeRepostion = false;
                    this.dragGame.blockDrag = true;
                    this.rotateWhenDrag.enabled = false;
                    spatulaMix.PlayMixAnimation(EndCut);
                    isCutting = true;
                }

            }
        }

        /// <summary>
        /// The spoon loop undoes what ExperimentManager.BlockSpoons set and clears the first fix
        /// entry's isFixed, so each spoon can be picked up and fixed again. Each spoon must have
        /// DragGameObject, RepostionObject, RotateWhenDrag, FixObjectV1 and ObjectHight.
        /// </summary>
        void EndCut()
        {
            cutterPart.SetBool("FaleenCut", false);
            this.repostionObject.activeRepostion = true;
            this.dragGame.blockDrag = false;
            this.rotateWhenDrag.enabled = true;
            newFaleen.SetActive(true);
            oldFaleen.SetActive(false);
            if (EventsManager.instance)
            {
                EventsManager.instance.RepostionTools();
            }
            if (EventsManager.instance)
            {
                EventsManager.instance.RemovePicked();
            }

            foreach (var item in spoon)
            {
                item.GetComponent<DragGameObject>().blockDrag = false;
                item.GetComponent<RepostionObject>().activeRepostion = true;
                item.GetComponent<RotateWhenDrag>().enabled = true;

                item.GetComponent<FixObjectV1>().fixObjectData[0].isFixed = false;
                item.GetComponent<ObjectHight>().enabled = true;
            }
            StepsOrderTemplate.instance.SetStepCompleted(4);
            if (EventsManager.instance)
            {
                EventsManager.instance.EnableSwitchStepsOrder();
            }
        }

    }
}
