/*
 * Handles a tong gripping and releasing a beaker. When the object whose name matches the beaker
 * enters the trigger, the tong starts its follow target, parents the beaker under tongParent, sets
 * the animator's "OpenTong" bool and marks RotateToEmpty as filled. The grip is undone either
 * through CloseTong or on mouse release. Mouse release works only while the follow target is
 * playing and the tong is not rotating. Both paths clear the bool, clear isFill, stop the follow
 * target and unparent the beaker.
 */
using DG.Tweening;
using Follow;
using Template;
using UnityEngine;

namespace CloudFormation_JO_250
{
    public class FixBeakerOnTong : MonoBehaviour
    {
        [SerializeField] private GameObject beaker;

        private RepostionObject repostionObject;
        public FollowTarget target;
        private Animator animator;
        public GameObject tongParent;
        private RotateToEmpty toEmpty;
        void Start()
        {

            animator = GetComponent<Animator>();
            toEmpty = GetComponent<RotateToEmpty>();
            repostionObject = GetComponent<RepostionObject>();
        }
        private void OnTriggerEnter(Collider other)
        {
            // The match is by name, so any collider whose object has the same name as the beaker
            // starts the grip.
            if (other.name == beaker.name)
            {
                target.isPlay = true;
                beaker.transform.SetParent(tongParent.transform);
                InteractionTools.instance.ActiveAll();
                // The animator is enabled here before the bool is set.
                animator.enabled = true;
                animator.SetBool("OpenTong", true);
                print(animator.GetBool("OpenTong"));
                toEmpty.isFill = true;

            }
        }
        public void CloseTong()
        {
            animator.SetBool("OpenTong", false);
            toEmpty.isFill = false;
            target.Stop();
            if (beaker != null)
            {
                beaker.transform.parent = null;
            }
        }
        void OnMouseUp()
        {
            // Mouse release is ignored while RotateToEmpty reports a rotation in progress, or when
            // no grip has started.
            if (!toEmpty.isRotateNow && target.isPlay)
            {
                animator.SetBool("OpenTong", false);
                toEmpty.isFill = false;
             
                // Unlike CloseTong, this path also re-enables the beaker's own RepostionObject and
                // turns on repositioning for the tong.
                beaker.GetComponent<RepostionObject>().enabled = true;
                repostionObject.activeRepostion = true;
                target.Stop();
                if (beaker != null)
                {
                    beaker.transform.parent = null;
                }
            }
        }
        private void Diable()
        {
            animator.enabled = false;
        }
    }
}
