/*
 * Lets a bean be dragged only while the instruction index is 5 or 6, and drops it into a Cup on
 * contact. A cup with room moves the bean to its beansHolder, adopts it as a child, and bumps its
 * counter and label; the bean is hidden half a second later. The bean that fills the cup disables
 * the cup's collider and completes the current step.
 */
using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;
using DG.Tweening;
using TMPro;

namespace Competitive
{
    public class BeanCollider : MonoBehaviour
    {
        private DragGameObject dragGame;
        private RepostionObject repostionObject;

        // Use this for initialization
        void Start()
        {
            dragGame = this.GetComponent<DragGameObject>();
            repostionObject = this.GetComponent<RepostionObject>();
        }
        private void OnMouseDown()
        {
            // A click at any other instruction index blocks dragging.
            if (ListInstructionsManager.instance.currentIndex == 5 ||
                ListInstructionsManager.instance.currentIndex == 6)
            {
                dragGame.blockDrag = false;
                return;
            }
            dragGame.blockDrag = true;

        }
        private void OnTriggerEnter(Collider other)
        {
            Cup cup = other.GetComponent<Cup>();
            if (cup != null)
            {
                // A full cup ignores further beans, so the count never goes past limitOfBeans.
                if (cup.numberOfBeans == cup.limitOfBeans)
                {
                    return; // go out 
                }
                InteractionTools.instance.ActiveAll();
                dragGame.blockDrag = true;
                repostionObject.enabled = false;
                transform.DOMove(cup.beansHolder.position, 1);
                // Reparenting makes the bean follow the holder if it moves.
                transform.SetParent(cup.beansHolder);
                cup.numberOfBeans++;
                StartCoroutine(DisableBeans());
                cup.text.text = cup.numberOfBeans.ToString();
                if (cup.numberOfBeans == cup.limitOfBeans)
                {
                    // Turning off the cup's collider stops further trigger events from it.
                    other.GetComponent<Collider>().enabled = false;
                    StepsOrderTemplate.instance.SetStepCompleted();
                }
            }
        }
        IEnumerator DisableBeans()
        {
            yield return new WaitForSeconds(0.5f);
            this.gameObject.SetActive(false);
        }
    }
}
