/*
 * Mashes the potato when an object named triggerName enters this trigger. It blocks repositioning,
 * rotation and dragging, turns off this collider and plays the spatula mix animation, passing
 * AnimationComplate as its callback. In parallel, after 0.5 s the potato slices shrink to zero
 * over 9 s while the mashed potato grows to 2.5 over 13 s. When the animation finishes, dragging
 * is unlocked, the tools are repositioned, step 3 is completed and the slices are hidden.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using Template;


namespace DetectingOfProtein {

    /// <summary>
    /// masshed potatto animation
    /// </summary>

    [ExecuteInEditMode]
    public class Pestle : MonoBehaviour
    {
        /// <summary>
        /// Only a collider whose object name equals this string starts the mashing.
        /// </summary>
        [SerializeField] private string triggerName;
        [SerializeField] private GameObject pastle;// obj of the pastle
        [SerializeField] private GameObject mashedPotatto;// mashed potatto
        [SerializeField] private GameObject[] pottatoSlice;
        private RepostionObject repostion;
        private DragGameObject dragGame;
        private RotateWhenDrag whenDrag;
        private Collider collider;
        private SpatulaMixAnmation spatulaMix;

        private void Start()
        {
            repostion = GetComponent<RepostionObject>();
            dragGame = GetComponent<DragGameObject>();
            whenDrag = GetComponent<RotateWhenDrag>();
            collider = GetComponent<Collider>();
            spatulaMix = GetComponent<SpatulaMixAnmation>();
        }

        private void OnTriggerEnter(Collider other)
        {
            //checked the item is spatula
            if (other.gameObject.name == triggerName)
            {
                repostion.activeRepostion = false;
                whenDrag.enabled = false;
                dragGame.blockDrag = true;
                // The collider is not re-enabled in AnimationComplate, so the mashing sequence
                // starts only once.
                collider.enabled = false;
                spatulaMix.PlayMixAnimation(AnimationComplate);
                StartCoroutine(StartScale());
            }
        }

        /// <summary>
        /// when the animation complate
        /// </summary>
        private void AnimationComplate()
        {
            repostion.activeRepostion = true;
            whenDrag.enabled = true;
            dragGame.blockDrag = false;
            if (EventsManager.instance)
            {
                EventsManager.instance.RepostionTools();
            }
            StepsOrderManager.instance.SetStepCompleted(3);

            // The slices are hidden here whether or not their 9-second shrink has finished.
            foreach (GameObject a in pottatoSlice)
            {
                a.SetActive(false);
            }
           
        }

        /// <summary>
        /// make intergime and then make mashed potatto
        /// </summary>
        /// <returns></returns>
       IEnumerator StartScale()
        {
            yield return new WaitForSeconds(0.5f);
            foreach (GameObject a in pottatoSlice)
            {
                a.transform.DOScale(new Vector3(0, 0, 0), 9f);
            }
            mashedPotatto.transform.DOScale(new Vector3(2.5f, 2.5f, 2.5f), 13f);

        }
    }
}
