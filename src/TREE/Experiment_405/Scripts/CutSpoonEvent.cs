/*
 * Drives a cutter that cuts a spoon on contact. A trigger hit locks the tool, and a two-stage
 * DOTween move carries it through the spoon's waypoints before the spoon's parts are swapped. One
 * second later ResetTools restores the tool and asks ExperimentManager whether all spoons are cut.
 * The spoon's SpoonHelper supplies the waypoints, the parts and the isCut flag.
 */
using System.Linq;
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
    public class CutSpoonEvent : MonoBehaviour
    {
        Animator cutterPart;
        DragGameObject dragGame;
        RepostionObject repostionObject;
        RotateWhenDrag rotateWhenDrag;

        Collider collider;
        void Awake()
        {
            this.dragGame = GetComponent<DragGameObject>();
            this.collider = GetComponent<Collider>();
            this.repostionObject = GetComponent<RepostionObject>();
            this.rotateWhenDrag = GetComponent<RotateWhenDrag>();
            this.cutterPart = GetComponent<Animator>();
        }

        /// <summary>
        /// Only an object named exactly "Spoon" that is not yet cut starts a cut. The tool's
        /// collider and dragging are turned off so it cannot trigger again mid-cut, and isCut is
        /// set in the same frame.
        /// </summary>
        void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.name == "Spoon")
            {
                if (!other.GetComponent<SpoonHelper>().isCut)
                {
                    this.gameObject.GetComponent<Collider>().isTrigger = false;
                    collider.enabled = false;
                    this.repostionObject.activeRepostion = false;
                    this.dragGame.blockDrag = true;
                    this.rotateWhenDrag.enabled = false;
                    CutNow(other);
                    other.GetComponent<SpoonHelper>().isCut = true;
                }
            }
        }

        /// <summary>
        /// Each move lasts 0.5 seconds, so the part swap happens about one second after contact,
        /// and ResetTools, invoked by name, runs about one second after that.
        /// </summary>
        void CutNow(Collider other)
        {
            DOTween.Sequence().Append(this.transform.DOMove(other.GetComponent<SpoonHelper>().point1.position, .5f)).OnComplete(() =>
            {
                this.transform.DOMove(other.GetComponent<SpoonHelper>().point2.position, .5f).OnComplete(() =>
                 {
                     other.GetComponent<SpoonHelper>().newPart.SetActive(true);
                     other.GetComponent<SpoonHelper>().oldPart.SetActive(false);
                     if (EventsManager.instance)
                     {
                         EventsManager.instance.RepostionTools();
                     }
                     if (EventsManager.instance)
                     {
                         EventsManager.instance.RemovePicked();
                     }
                     Invoke("ResetTools", 1f);
                 });
            });
        }

        /// <summary>
        /// Checks the overall spoon count before re-enabling the tool, then closes the cutter
        /// animation.
        /// </summary>
        public void ResetTools()
        {
            ExperimentManager.instance.AllSpoonsCut();
            this.collider.enabled = true;
            this.repostionObject.activeRepostion = true;
            this.dragGame.blockDrag = false;
            this.rotateWhenDrag.enabled = true;
            this.cutterPart.SetBool("OpenCutter", false);
        }

        public void OpenCutter()
        {
            cutterPart.SetBool("OpenCutter", true);
        }

    }
}
