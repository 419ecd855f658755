/*
 * Runs the spoon-and-cup mixing steps. CheckingTheDish flags a dish, and the per-index methods
 * then hide that spoon item or play its cup sound and particle, the sound and particle at most
 * once each. FillCounter counts spoon fills and blocks dragging between them. On the fourth fill
 * it starts the spatula mix animation with EndMix as its callback, which restores dragging,
 * rotation and repositioning, swaps the cup model and completes the step. The four ItemActivator
 * methods share counterItem, so the order in which they run decides which slot of iron, sand,
 * gravel or beads each one shows.
 */
using UnityEngine;
using Template;

namespace Separation_of_a_mixture_of_more_than_two_substances
{
    public class SpoonManager : MonoBehaviour
    {
        public bool[] dishes;
        public GameObject[] spoonItem;
        public GameObject[] cupItem;
        public GameObject[] cupAfterMix;
        public AudioClip[] audio;
        public ParticleSystem[] part;
        public GameObject[] iron;
        public GameObject[] sand;
        public GameObject[] gravel;
        public GameObject[] beads;
        public int counterItem;
        public int counter;
        /// <summary>
        /// These arrays are sized four, so index arguments to CupSound and CupParticle must be 0 to
        /// 3.
        /// </summary>
        bool[] isDone = new bool[4];
        bool[] PartIsDone = new bool[4];
        bool[] itemChecker = new bool[4];
        public SimpleSpoon simpleSpoon;
        public RotateWhenDrag rotateWhenDrag;
        public ParticleSystem rockPart;
        DragGameObject dragGameObject;
        RepostionObject repostionObject;
        SpatulaMixAnmation spatulaMixAnmation;
        AudioSource audioSource;

        private void Start()
        {
            dragGameObject = GetComponent<DragGameObject>();
            repostionObject = GetComponent<RepostionObject>();
            spatulaMixAnmation = GetComponent<SpatulaMixAnmation>();
            audioSource = GetComponent<AudioSource>();
        }
        public void CheckingTheDish(int index)
        {
            // Every other per-index method checks this flag first, so nothing happens for a dish
            // until it is set.
            dishes[index] = true;
        }
        public void SpoonItem(int index)
        {

            if (dishes[index])
            {
                spoonItem[index].SetActive(false);
            }
        }
        public void DraggingCheck()
        {
            // A count below four allows dragging and exactly four blocks it; above four the block
            // state is left as it was.
            if (counter < 4)
            {
                dragGameObject.blockDrag = false;
            }
            if (counter == 4)
            {
                dragGameObject.blockDrag = true;

            }
        }
        public void CupSound(int index)
        {
            if (dishes[index] && !isDone[index])
            {
                audioSource.PlayOneShot(audio[index]);
                isDone[index] = true;
            }
        }
        public void CupParticle(int index)
        {
            if (dishes[index] && !PartIsDone[index])
            {
                part[index].Play();
                PartIsDone[index] = true;
            }
        }
        public void FillCounter()
        {
            counter++;
            // For the first four calls the spoon is marked empty and dragging is blocked.
            // DraggingCheck clears the block while counter is below four, and EndMix clears it
            // after the mix.
            if (counter < 5)
            {
                simpleSpoon.isFill = false;
                dragGameObject.blockDrag = true;
            }

            // The fourth fill also stops repositioning and rotation and disables the collider.
            // EndMix later restores repositioning and rotation but not the collider.
            if (counter == 4)
            {
                dragGameObject.blockDrag = true; repostionObject.activeRepostion = false;
                rotateWhenDrag.enabled = false;
                spatulaMixAnmation.PlayMixAnimation(EndMix);
                GetComponent<BoxCollider>().enabled = false;
            }
        }

        public void EndMix()
        {
            repostionObject.activeRepostion = true;
            dragGameObject.blockDrag = false;
            rotateWhenDrag.enabled = true;
            cupAfterMix[0].SetActive(false);
            cupAfterMix[1].SetActive(true);
            StepsOrderTemplate.instance.SetStepCompleted();
        }


        public void ItemActivator()
        {
            // Runs only while spoonItem[3] is active. counterItem rises on every such call, even
            // after itemChecker[0] is set, so repeated calls here push later activators to higher
            // slots. For example, if ItemActivator2 runs first it shows sand[0], and this call
            // then gives counterItem 2 and shows iron[1]. Past 4, nothing is shown.
            if (spoonItem[3].active)
            {
                counterItem++;

                if (counterItem == 1 && !itemChecker[0])
                {

                    iron[0].SetActive(true);
                    itemChecker[0] = true;
                }
                if (counterItem == 2 && !itemChecker[0])
                {
                    iron[1].SetActive(true);
                    itemChecker[0] = true;
                }
                if (counterItem == 3 && !itemChecker[0])
                {
                    iron[2].SetActive(true);
                    itemChecker[0] = true;
                }
                if (counterItem == 4 && !itemChecker[0])
                {
                    iron[3].SetActive(true);
                    itemChecker[0] = true;
                }

            }

        }
        public void ItemActivator2()
        {
            // Same pattern as ItemActivator, using spoonItem[0], sand and itemChecker[1].
            if (spoonItem[0].active)
            {
                counterItem++;
                print(counterItem);
                if (counterItem == 1 && !itemChecker[1])
                {

                    sand[0].SetActive(true);
                    itemChecker[1] = true;
                }
                if (counterItem == 2 && !itemChecker[1])
                {
                    sand[1].SetActive(true);
                    itemChecker[1] = true;
                }
                if (counterItem == 3 && !itemChecker[1])
                {
                    sand[2].SetActive(true);
                    itemChecker[1] = true;
                }
                if (counterItem == 4 && !itemChecker[1])
                {
                    sand[3].SetActive(true);
                    itemChecker[1] = true;
                }

            }

        }
        public void ItemActivator3()
        {
            // Same pattern, using spoonItem[1], gravel and itemChecker[2].
            if (spoonItem[1].active)
            {
                counterItem++;
                print(counterItem);
                if (counterItem == 1 && !itemChecker[2])
                {

                    gravel[0].SetActive(true);
                    itemChecker[2] = true;
                }
                if (counterItem == 2 && !itemChecker[2])
                {
                    gravel[1].SetActive(true);
                    itemChecker[2] = true;
                }
                if (counterItem == 3 && !itemChecker[2])
                {
                    gravel[2].SetActive(true);
                    itemChecker[2] = true;
                }
                if (counterItem == 4 && !itemChecker[2])
                {
                    gravel[3].SetActive(true);
                    itemChecker[2] = true;
                }

            }

        }
        public void ItemActivator4()
        {
            // Same pattern, using spoonItem[2], beads and itemChecker[3].
            if (spoonItem[2].active)
            {
                counterItem++;
                print(counterItem);
                if (counterItem == 1 && !itemChecker[3])
                {

                    beads[0].SetActive(true);
                    itemChecker[3] = true;
                }
                if (counterItem == 2 && !itemChecker[3])
                {
                    beads[1].SetActive(true);
                    itemChecker[3] = true;
                }
                if (counterItem == 3 && !itemChecker[3])
                {
                    beads[2].SetActive(true);
                    itemChecker[3] = true;
                }
                if (counterItem == 4 && !itemChecker[3])
                {
                    beads[3].SetActive(true);
                    itemChecker[3] = true;
                }

            }

        }

    }
}
