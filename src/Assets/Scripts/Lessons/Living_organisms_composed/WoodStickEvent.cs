/*
 * Runs the stir-and-discard step for a wooden stick. The first time the stick enters the trigger
 * named slideName, the code moves the lens camera, locks the stick, starts the mix animation,
 * shrinks the second sample over 18 s and tints the slide sample after 2.5 s. When the mix ends,
 * EndMix frees the stick at updatePoint and sets isDone. Entering "container" after that animates
 * the stick away and completes step 12. Start must run before any trigger, because every handler
 * uses the components it fetches.
 */
namespace living_organisms_composed
{
    using DG.Tweening;
    using System.Collections;
    using UnityEngine;
    using EvvitiaTemplate;
    using Template;
    public class WoodStickEvent : MonoBehaviour
    {
        [SerializeField] private Transform stickToMove;
        [SerializeField] private Transform stickRotate;
        private DragGameObject dragGame;
        private RepostionObject repostion;
        private RotateWhenDrag rotateWhenDrag;
        private SpatulaMixAnmation spatulaMix;
        public CameraLenseManagerV1 cameraLense;
        public string slideName;
        public GameObject slideSample;
        public GameObject continer;
        public GameObject arrow;
       public GameObject seconedSample;
        public Transform updatePoint;
        public Color colorSample;
        int index;
        /// <summary>
        /// Stays false until EndMix runs. The slide branch can run only before the mix has ended,
        /// and the container branch only after.
        /// </summary>
        bool isDone;
        private void Start()
        {
            dragGame = GetComponent<DragGameObject>();
            repostion = GetComponent<RepostionObject>();
            rotateWhenDrag = GetComponent<RotateWhenDrag>();
            spatulaMix = GetComponent<SpatulaMixAnmation>();
           
        }

        private void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.name == slideName && !isDone)
            {
                cameraLense.CameraLenseMovement(1);
                InteractionTools.instance.ActiveAll();
                // Turning the slide's collider off stops it from entering this trigger again
                // during mixing.
                other.GetComponent<Collider>().enabled = false;
                dragGame.blockDrag = true;
                repostion.activeRepostion = false;
                rotateWhenDrag.enabled = false;
                // EndMix is passed to the mix animation as its completion callback.
                spatulaMix.PlayMixAnimation(EndMix);
                seconedSample.transform.DOScale(new Vector3(0f, 0f, 0f), 18f);
                StartCoroutine(WaitToColoring());
            }
            if (other.gameObject.name == "container" && isDone)
            {
                dragGame.blockDrag = true;
                repostion.activeRepostion = false;
                gameObject.transform.DORotate(stickToMove.position, 1f);
                InteractionTools.instance.ActiveAll();
                WoodStickAnimation();
            }
        }

        #region SlideActions
        /// <summary>
        /// Leaves the stick at updatePoint's rotation and makes updatePoint its return position, so
        /// later drops snap back there. RotateWhenDrag is destroyed rather than disabled. The
        /// container's collider is turned on so the container branch can fire.
        /// </summary>
        void EndMix()
        {
            gameObject.transform.rotation = updatePoint.rotation;
            arrow.SetActive(true);
            dragGame.blockDrag = false;
            repostion.SetInitPostion(updatePoint);
            repostion.activeRepostion = true;
            Destroy(rotateWhenDrag);
            continer.GetComponent<Collider>().enabled = true;
            seconedSample.SetActive(false);
            isDone = true;
        }
        /// <summary>
        /// The colour change starts 2.5 s after contact and takes 2 s more, so the sample reaches
        /// colorSample about 4.5 s in.
        /// </summary>
        IEnumerator WaitToColoring()
        {
            yield return new WaitForSeconds(2.5f);
            slideSample.GetComponent<Renderer>().material.DOColor(colorSample, 2f);
        }
        #endregion

        /// <summary>
        /// Moves the stick to stickToMove over 1 s, then lowers it 0.2 units over 0.5 s from the
        /// height captured when the sequence is built. On completion it hides the stick and the
        /// arrow and completes step 12.
        /// </summary>
        private void WoodStickAnimation()
        {
            DG.Tweening.Sequence sequence = DG.Tweening.DOTween.Sequence();
            sequence.Append(gameObject.transform.DOMove(stickToMove.position, 1f))
                    .Append(gameObject.transform.DOMoveY(gameObject.transform.position.y - 0.2f, 0.5f))
                    .OnComplete(() =>
                    {
                        gameObject.SetActive(false);
                        arrow.SetActive(false);
                        StepsOrderTemplate.instance.SetStepCompleted(12);
                    });
        }
    }
}
