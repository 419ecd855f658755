/*
 * Lets the tongs grab the tube. Touching it opens the tong animation, starts the follow target and
 * raises the minimum height to 0.84. Releasing the mouse drops the tube unless its second fix slot
 * is fixed, in which case the tongs keep it until CloseTong is called.
 */
using Template;
using UnityEngine;
using Follow;

namespace investigating_the_chromosomes
{
    public class TongEvent : MonoBehaviour
    {
        public GameObject tube;
        public FollowTarget target;
        private Animator tongAnimation;
        /// <summary>
        /// Prevents grabbing again while the tube is held; only a mouse-up release clears it.
        /// </summary>
        private bool haveTube;
        private void Start()
        {
            tongAnimation = GetComponent<Animator>();
        }
        private void OnTriggerEnter(Collider other)
        {
            if (other.name == tube.name && !haveTube)
            {
                InteractionTools.instance.ActiveAll();
                tongAnimation.SetBool("OpenTong", true);
                target.isPlay = true;
                GetComponent<ObjectHight>().yHightMin = 0.84f; /// i add this to handle hight of object
                haveTube = true;
            }

        }
        public void CloseTong()
        {
            tongAnimation.SetBool("OpenTong", false);
            target.Stop();
        }
        private void OnMouseUp()
        {
            if (!tube.GetComponent<FixObjectV1>().fixObjectData[1].isFixed && haveTube)
            {
                haveTube = false;
                tube.GetComponent<RepostionObject>().activeRepostion = true;
                tongAnimation.SetBool("OpenTong", false);
                target.Stop();
            }
        }
    }
}
