/*
 * Drives the sand step, and each public entry point acts only while the instruction list is at
 * index 10. Each ScaleSand call tips the spoon and grows the sand on it to the next entry of
 * values. Each ScaleSandInDish call shrinks the sand in the dish through decreaseValues until it
 * reaches the last entry. FillSand locks the spoon and dish, plays the stir animation and shows
 * the mixed material. Two seconds later the CorotinePause callback fades the mix and the dish
 * drips while audio plays. The animation's end callback then hides the drips, stops the audio,
 * completes the step and reconfigures the highlight.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Template;
using UnityEngine;

namespace Mixtures
{
    public class SandStep : MonoBehaviour
    {
        [SerializeField] private GameObject spoon;
        [SerializeField] private GameObject mixMat;
        [SerializeField] private GameObject sand;
        [SerializeField] private GameObject sandInDish;
        [SerializeField] private GameObject[] dishDrips;
        [SerializeField] private GameObject dish;
        [SerializeField] private AudioSource audio;
        
        private CorotinePause corotine ;
        private RotateWhenDrag rotateWhenDrag;
        private RepostionObject repostionObject;
        
        /// <summary>
        /// Successive target scales for the sand on the spoon, consumed one per effective ScaleSand
        /// call through index i.
        /// </summary>
        public Vector3[] values;
        /// <summary>
        /// Successive target scales for the sand in the dish, consumed through index val.
        /// </summary>
        public Vector3[] decreaseValues;
        /// <summary>
        /// i counts the ScaleSand calls that took effect and val counts ScaleSandInDish scalings;
        /// neither is ever reset.
        /// </summary>
        int i, val;

        /// <summary>
        /// color is the fade target for the mixed material; color2 is the fade target for the first
        /// material of each dish drip.
        /// </summary>
        public Color color,color2;
        /// <summary>
        /// Set once val reaches the end of decreaseValues; after that, ScaleSandInDish no longer
        /// scales.
        /// </summary>
        bool isComplete;

        void Awake()
        {
            // The pause object holds the 2 s delay before DisapearMaterials. Start and OnDestroy
            // pass the component's lifetime on to it, and FillSand triggers it.
            corotine = new CorotinePause(2f, () =>
            {
                DisapearMaterials();
                
            });
            repostionObject = GetComponent<RepostionObject>();
            rotateWhenDrag = GetComponent<RotateWhenDrag>();
        }

        void Start()
        {
            corotine.StartEvents();
        }

        void OnDestroy()
        {
            corotine.OnDestroyEvents();
        }

        public void ScaleSand()
        {
            // Calls at any other instruction index are ignored.
            if (ListInstructionsManager.instance.currentIndex == 10)
            {
                // Once every entry has been used, further calls leave the spoon and sand
                // untouched; for example, with three values the fourth call returns here.
                if (i >= values.Length)
                {
                    return;
                }
                
                spoon.GetComponent<RotateWhenDrag>().enabled = false;
                spoon.transform.DORotate(new Vector3(-65, 120, -30), 0.5f);
                sand.transform.DOScale(values[i],0.3f);
                // ResetRotate turns the spoon back to its resting angle one second after the pour.
                StartCoroutine(ResetRotate());
                i++;
                
            }
            
           
        }
        
        public void ScaleSandInDish()
        {
            
            if (ListInstructionsManager.instance.currentIndex == 10)
            {
                // Scaling happens before the completion check, so the last entry is still applied:
                // with two entries, calls one and two both scale, and the second call also sets
                // isComplete.
                if (!isComplete)
                {
                    sandInDish.transform.DOScale(decreaseValues[val], 0.3f);
                    val++;
                }

                if (val >= decreaseValues.Length)
                {
                    isComplete = true;
                }
            }
            
           
        }

        public void FillSand()
        {
            if (ListInstructionsManager.instance.currentIndex == 10)
            {
                // Clears the picked item through the shared events manager before the tools are
                // locked.
                RemoveAll();
                repostionObject.enabled = false;
                rotateWhenDrag.enabled = false;
                dish.GetComponent<SimpleEmptySpoonItem>().enabled = false;
                
                spoon.GetComponent<DragGameObject>().blockDrag = true;
                spoon.GetComponent<Collider>().enabled = false;
                // MixSaltEnd runs when the stir animation finishes.
                spoon.GetComponent<SpatulaMixAnmation>().PlayMixAnimation(MixSaltEnd);
            
            
                mixMat.SetActive(true);
                // Starts the 2 s countdown to DisapearMaterials while the stir animation is
                // playing.
                corotine.StartCorotinePause();
            }
            
        }

        void DisapearMaterials()
        {
            // The mixed material fades over 7 s, while each drip's colour fades and its size
            // shrinks to zero over 15 s.
            mixMat.GetComponent<Renderer>().material.DOColor(color,7f);
            audio.Play();
            foreach (var dishDrip in dishDrips)
            {
                dishDrip.GetComponent<Renderer>().materials[0].DOColor(color2,15f);
                dishDrip.transform.DOScale(new Vector3(0, 0, 0), 15f);
            }
            
        }
        
        

        IEnumerator ResetRotate()
        {
            yield return new WaitForSeconds(1f);
            spoon.transform.DORotate(new Vector3(0, 90, 0), 0.2f);
            
        }
        
        void MixSaltEnd()
        {
            repostionObject.enabled = true;
            rotateWhenDrag.enabled = true;

            // The drips are hidden at animation end, at whatever point their fade has reached.
            foreach (var dishDrip in dishDrips)
            {
                dishDrip.SetActive(false);
                
            }
            audio.Stop();
            
            StepsOrderTemplate.instance.SetStepCompleted();
            // The highlight is activated first, and its indices are then set to 1 and 0.
            GetComponent<HighlightObject>().SetObjectActive();
            GetComponent<HighlightObject>().IndexI = 1;
            GetComponent<HighlightObject>().IndexJ = 0;
        }

        public void RemoveAll()
        {
            EventsManager.instance.RemovePicked();
        }
        
        
    }
}
