/*
 * Moves a banana into a zip-lock bag. When the named banana's trigger enters, the banana is locked
 * and parented to the bag, then tweened in. After the tween the visible banana is swapped for a
 * second one, and the bag fill blend shapes are updated. One second later the bag is tweened back
 * to its starting pose and the next step is started. Start must run before ResetBagRotation,
 * because it records that starting pose and fetches the NextStepTemplate.
 */
using DG.Tweening;
using Template;
using UnityEngine;
using UnityEngine.Events;

namespace BananaPeel_JO_276
{
    public class ZiplockBag : MonoBehaviour
    {
        public string bananaName;
        public GameObject banana, newBanana ,zipbag;
        /// <summary>
        /// The bag's position and euler rotation at Start; ResetBagRotation tweens back to these
        /// values.
        /// </summary>
        private Vector3 init ,initRotate;
        /// <summary>
        /// Needs at least two entries: entry 0 is filled to 100 and entry 1 is emptied to 0.
        /// </summary>
        public Template.FillingSolotion[] bag;
        public Transform point , bananaMovePoint,bananaRotatePoint,bananaEndPoint;
        public float timeToChange;
        private NextStepTemplate nextStep;
        private bool isAdded;

        void Start()
        {
            init = zipbag.transform.position;
            initRotate = zipbag.transform.rotation.eulerAngles; 
            nextStep= GetComponent<NextStepTemplate>();
        }
        /// <summary>
        /// Tilts the bag to point's pose over timeToChange seconds; the attribute also makes it
        /// runnable from the Inspector.
        /// </summary>
        [ContextMenu("Test")]
        public void ChangeBagRotation()
        {
            zipbag.transform.DOMove(point.transform.position, timeToChange);
            zipbag.transform.DORotate(point.transform.rotation.eulerAngles, timeToChange);
        }

        private void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.name == bananaName)
            {
                // isAdded is only set when the tween sequence finishes, so it stops a second
                // insertion after the first one is done.
                if (!isAdded)
                {
                    InteractionTools.instance.ActiveAll();
                    if (EventsManager.instance)
                    {
                        EventsManager.instance.RemovePicked();
                    }
                    // Turns off every drag, reposition, rotation, collision and clamp behaviour,
                    // so the player can no longer move the banana while it is being placed.
                    banana.GetComponent<DragGameObject>().blockDrag = true;
                    banana.GetComponent<RepostionObject>().activeRepostion = false;
                    banana.GetComponent<RotateWhenDrag>().enabled = false;
                    banana.GetComponent<Collider>().enabled = false;
                    banana.GetComponent<ClampDragObjects>().enabled = false;
                    // Parenting to the bag makes the banana follow the bag's later reset tween.
                    other.transform.SetParent(zipbag.transform);
                    BananaMovement();
                }
            }
        }

        /// <summary>
        /// The banana moves for 0.5 seconds, then rotates for 0.5 seconds. The completion callback
        /// starts a move to the end point, but deactivates the banana in the same frame.
        /// </summary>
        private void BananaMovement()
        {
            Sequence mySequance = DOTween.Sequence();
            mySequance.Append(banana.transform.DOMove(bananaMovePoint.position, .5f));
            mySequance.Append(banana.transform.DORotate(bananaRotatePoint.rotation.eulerAngles, .5f));
            mySequance.OnComplete(() =>
            {
                banana.transform.DOMove(bananaEndPoint.position, 1f);
                banana.SetActive(false);
                newBanana.SetActive(true);
                bag[0].Increase(100);
                bag[1].Decrease(0);
                // The one-second delay gives the bag fill time to show before the bag returns and
                // the step advances.
                Invoke(nameof(ResetBagRotation), 1f);
                isAdded = true;
            });
        }
        public void ResetBagRotation()
        {
            InteractionTools.instance.ActiveAll();
            zipbag.transform.DOMove(init, timeToChange);
            zipbag.transform.DORotate(initRotate, timeToChange);
            nextStep.GoNextStep();
        }
    }
}
