/*
 * Ends the steel-follow state once the steel is fixed: it stops the follow, turns off this
 * object's collider so it cannot fire again, and takes 20 from the tong's fill.
 */
using Follow;
using Template;
using UnityEngine;

namespace Determine_the_amount
{
    public class FillTongWithSteel : MonoBehaviour
    {
        public GameObject tong;
        public FollowTarget steelFollow;
        private Collider collider;

        private void Start()
        {
            collider = GetComponent<Collider>();
        }

        public void OnFixSteel()
        {
            steelFollow.isPlay = false;
            collider.enabled = false;
            tong.GetComponent<FillingSolotion>().Decrease(20f);
        }
    }
}
