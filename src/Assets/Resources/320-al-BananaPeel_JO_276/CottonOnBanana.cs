/*
 * When banana4 touches the cotton ball, the ball is locked in place and its mix animation plays.
 * Locking means its collider is off, dragging is blocked, and repositioning and drag rotation are
 * disabled. EndAnimation is passed as the callback: it restores repositioning and rotation, then
 * completes step 12.
 */
using UnityEngine;
using UnityEngine.Events;
using Template;

namespace BananaPeel_JO_276
{
    public class CottonOnBanana : MonoBehaviour
    {
        public GameObject cottonBall;
        private void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.name == "banana4")
            {
                if (InteractionTools.instance)
                {
                    InteractionTools.instance.ActiveAll();
                }
                // Locking the ball before the animation stops it from being grabbed, rotated or
                // snapped back while the animation plays.
                cottonBall.GetComponent<Collider>().enabled = false;
                cottonBall.GetComponent<DragGameObject>().blockDrag = true;
                cottonBall.GetComponent<RepostionObject>().activeRepostion = false;
                cottonBall.GetComponent<RotateWhenDrag>().enabled = false;
                cottonBall.GetComponent<SpatulaMixAnmation>().PlayMixAnimation(EndAnimation);

            }
        }

        void EndAnimation()
        {
            // Only repositioning and rotation are restored; the collider stays off and dragging
            // stays blocked.
            cottonBall.GetComponent<RepostionObject>().activeRepostion = true;
            cottonBall.GetComponent<RotateWhenDrag>().enabled = true;
            StepsOrderTemplate.instance.SetStepCompleted(12);
        }
    }
}
