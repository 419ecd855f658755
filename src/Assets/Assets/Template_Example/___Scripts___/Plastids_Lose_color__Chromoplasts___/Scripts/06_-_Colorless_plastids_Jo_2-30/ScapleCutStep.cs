/*
 * Plays the cut when a collider named objectName enters this trigger. It moves the lens camera,
 * freezes the scaple's drag, repositioning and rotation, and runs its mix animation. When the
 * animation calls back, the cut potato and slice replace the whole potato, and the scaple's
 * repositioning and rotation return. Step 4 is then completed, and the camera goes back to main
 * after 2 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Template;
using DG.Tweening;
using EvvitiaTemplate;

namespace Colorless_plastids_Jo_230_FENSAVAN
{
    public class ScapleCutStep : MonoBehaviour
    {
        public string objectName;
        public GameObject scaple;
        public GameObject potatoSlice;
        public GameObject potato;
        public GameObject cutPotato;
        public CameraLenseManagerV1 cameraLenseManager;
        private void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.name == objectName)
            {
                cameraLenseManager.CameraLenseMovement(0);
                scaple.GetComponent<DragGameObject>().blockDrag = true;
                scaple.GetComponent<RepostionObject>().enabled = false;
                scaple.GetComponent<RotateWhenDrag>().enabled = false;
                scaple.GetComponent<SpatulaMixAnmation>().PlayMixAnimation(EndAnimation);
            }
        }

        void EndAnimation()
        {
            potatoSlice.SetActive(true);
            potato.SetActive(false);
            cutPotato.SetActive(true);
            // blockDrag set on entry is not cleared here, so the scaple stays undraggable after
            // the cut.
            scaple.GetComponent<RepostionObject>().enabled = true;
            scaple.GetComponent<RotateWhenDrag>().enabled = true;
            StepsOrderTemplate.instance.SetStepCompleted(4);
            StartCoroutine(CloseLens());
        }
        IEnumerator CloseLens()
        {
            yield return new WaitForSeconds(2);
            cameraLenseManager.SwitchToMainCam();
        }
    }
}
