/*
 * Fixes a sanded strip into a pipe slot when the strip enters this trigger. A slot accepts only an
 * object that has ColorChangeOnScratch with sandPaperUsed set and whose name equals stripeName,
 * and it accepts only one. The accepted strip's reposition, rotate and drag behaviours are
 * switched off, the strip is tweened into place, and StripesManager checks whether every slot of
 * the flagged metal is filled.
 */
using UnityEngine;
using DG.Tweening;
using Template;
using UnityEngine.Events;

namespace Electrones
{
    public class DropAndFix : MonoBehaviour
    {
        public string stripeName;
        [SerializeField] Transform point1;
        [SerializeField] Transform point2;
        public bool isAdded;
        public bool isZincPipes;
        public bool isCopperPipes;
        public bool isMgPipes;
        public UnityEvent onComplete;

        public float duration = 0.5f;
        private void OnTriggerEnter(Collider other)
        {
            if(other.GetComponent<ColorChangeOnScratch>() == null)
            { return; }

            if (!other.GetComponent<ColorChangeOnScratch>().sandPaperUsed)
            {
                // An unsanded strip gets a robot message and is rejected before its name is
                // checked.
                MessageRobot.instance.ShowTextMessageWith("s", false, 2f);
                return; 
            }

            if (other.gameObject.name == stripeName && !isAdded)
            {
                //fix Stripe Strips
                other.GetComponent<RepostionObject>().enabled = false;
                other.GetComponent<RotateWhenDrag>().enabled = false;
                other.GetComponent<DragGameObject>().blockDrag = true;
                MoveStripe(other);
                // Set before the StripesManager call so that this slot already counts as filled.
                isAdded = true;
                if (isZincPipes)
                {
                    StripesManager.instance.AllHaveStripes();
                }
                if (isCopperPipes)
                {
                    StripesManager.instance.AllHaveCopperStripes();
                }
                if (isMgPipes)
                {
                    StripesManager.instance.AllHaveMgStripes();
                }
            }
            // Sent for every sanded strip that enters, including one with a wrong name or one that
            // reaches an already filled slot.
            XAPISender.instance.SendLRSEvent("Filled pipe with material strip", "http://adlnet.gov/expapi/verbs/completed", string.Empty);
        }

        public void MoveStripe(Collider other)
        {
            var SEQ = DOTween.Sequence();
            // The strip moves to point1 and then rotates to point1's angles. When both tweens
            // finish, it starts sliding to point2 without waiting for that move to end. It also
            // disables the strip's collider so the strip cannot trigger again, and it fires
            // onComplete.
            SEQ.Append(other.transform.DOMove(point1.position, duration)).Append(other.transform.DORotate(point1.eulerAngles,duration)).OnComplete(()=>
            {
                other.transform.DOMove(point2.position, duration);
                other.GetComponent<Collider>().enabled = false;
                onComplete.Invoke();
            });
        }
    }
}
