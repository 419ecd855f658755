/*
 * Handles the dropper. Entering trigger zones fills it from the source, then drips it onto two
 * papers, changing their colours, playing effects and sounds and sending xAPI statements. Each
 * paper can be dripped on once. StepDone completes the step only after both have been, three
 * seconds after the second. Releasing the mouse stops the drip and briefly disables the dropper's
 * collider.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using Template;

namespace BurningMagnesium
{
    public class Pipetee : MonoBehaviour
    {
        [SerializeField] Beaker pipFill;
        [SerializeField] GameObject waterScale, dripEffect;
        /// <summary>
        /// Trigger object names: index 0 fills the dropper, indexes 1 and 2 are the two papers to
        /// drip on.
        /// </summary>
        [SerializeField] string[] objectName;
        [SerializeField] GameObject[] papers;
        [SerializeField] Color changedColor, color;
        [SerializeField] EventStepType stepType;
        [SerializeField] bool isFilled, isColored, once;
        [SerializeField] int count;
        private void OnTriggerEnter(Collider other)
        {
            // Every contact is ignored unless the step order manager is on this component's step
            // type.
            if (StepsOrderManager.instance.CheckTheCurrentStep(stepType))
            {
                if (other.gameObject.name == objectName[0] && !isFilled)
                {
                    // custome methods
                    pipFill.Fill(20);
                    // isFilled is not cleared in this class, so one fill is enough to drip on both
                    // papers.
                    isFilled = true;
                    waterScale.transform.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 2);
                    SoundSceneManager.instance.PlayClip(1);
                    // custome methods

                    XAPISender.instance.SendLRSEvent("Fill dropper with liquid", XAPISender.completedVerb, string.Empty);
                }


                // once and isColored guard the two papers separately, so each can be dripped on a
                // single time.
                if (other.gameObject.name == objectName[1] && isFilled && !once)
                {
                    once = true;
                    pipFill.Empty(10);

                    // custome methods 
                    papers[1].SetActive(true);
                    papers[1].GetComponent<Renderer>().material.DOColor(color, 4);
                    dripEffect.GetComponent<ParticleSystem>().Play();
                    SoundSceneManager.instance.PlayClip(2);
                    StartCoroutine(StepDone());
                    // custome methods

                    XAPISender.instance.SendLRSEvent("Empty dropper into bule paper", XAPISender.completedVerb, string.Empty);
                }


                if (other.gameObject.name == objectName[2] && isFilled && !isColored)
                {
                    isColored = true;

                    // custome methods
                    pipFill.Empty(10);
                    papers[0].SetActive(true);
                    papers[0].GetComponent<Renderer>().material.DOColor(changedColor, 4);
                    dripEffect.GetComponent<ParticleSystem>().Play();
                    // Turning off this paper's collider stops further trigger contacts with it
                    // once it is coloured.
                    papers[0].GetComponent<Collider>().enabled = false;
                    StartCoroutine(StepDone());
                    SoundSceneManager.instance.PlayClip(2);
                    // custome methods

                    XAPISender.instance.SendLRSEvent("Empty dropper into red paper", XAPISender.completedVerb, string.Empty);
                }
            }
        }

        IEnumerator StepDone()
        {
            // Each paper drip increments count; the first call exits at once, and only the second
            // waits three seconds and marks the step completed.
            count++;

            if (count != 2)
                yield break;

            // custome methods
            yield return new WaitForSeconds(3f);
            StepsOrderManager.instance.SetStepCompleted();
            // custome methods
        }

        private void OnMouseUp()
        {
            dripEffect.GetComponent<ParticleSystem>().Stop();
            StartCoroutine(StopCollider());
        }

        /// <summary>
        /// The BoxCollider is off for one second, so the dropper raises no trigger events right
        /// after release.
        /// </summary>
        IEnumerator StopCollider()
        {
            // custome methods
            GetComponent<BoxCollider>().enabled = false;
            yield return new WaitForSeconds(1);
            GetComponent<BoxCollider>().enabled = true;
            // custome methods
        }
    }
}
