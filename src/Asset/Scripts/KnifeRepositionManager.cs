/*
 * Handles a knife cut. When it enters the collider named otherName, repositioning, dragging and
 * rotation are frozen and its own collider is turned off. A mix animation then plays, and its
 * EndMix callback restores movement, swaps the full orange for the half and enables the zoom
 * button. Each click on zoom out marks the instruction complete and shows a robot message.
 */
using Template;
using UnityEngine;

namespace Vascular_Plants_Classification
{
    public class KnifeRepositionManager : MonoBehaviour
    {
        public string otherName;
        RepostionObject repos;
        SpatulaMixAnmation spat;
        DragGameObject dgame;
        RotateWhenDrag rotateWhen;
        StepsOrderTemplate ordertemp;
        ListInstructionsManager listManager;
        public GameObject FullOrange, HalfOrange;
        public ZoomButton camFucos;
        void Start()
        {
            repos = GetComponent<RepostionObject>();
            spat = GetComponent<SpatulaMixAnmation>();
            dgame = GetComponent<DragGameObject>();
            rotateWhen = GetComponent<RotateWhenDrag>();
            // The zoomOut button is hooked at start, so GoNext runs on every click of that button,
            // not only after a cut.
            camFucos.zoomOut.onClick.AddListener(GoNext);
        }

        private void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.name == otherName)
            {
                InteractionTools.instance.ActiveAll();
                repos.activeRepostion = false;
                dgame.blockDrag = true;
                rotateWhen.enabled = false;
                // With its own collider off the knife cannot trigger again; nothing in this class
                // turns it back on.
                gameObject.GetComponent<Collider>().enabled = false;
                spat.PlayMixAnimation(EndMix);
            }
        }

        /// <summary>
        /// Passed to PlayMixAnimation as the callback, so these steps run only once the mix
        /// animation reports its end.
        /// </summary>
        void EndMix()
        {
            repos.activeRepostion = true;
            dgame.blockDrag = false;
            rotateWhen.enabled = true;

            FullOrange.SetActive(false);
            HalfOrange.SetActive(true);

            camFucos.active = true;
            camFucos.zoomIn.gameObject.SetActive(true);
        }

        void GoNext()
        {

            ListInstructionsManager.instance.SetComplete();

            MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext");
        }

    }

}
