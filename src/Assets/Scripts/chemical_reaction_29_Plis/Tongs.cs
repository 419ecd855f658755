/*
 * Starts the reaction when the tongs are emptied, and ends the visible reaction after a delayed
 * callback. OnEmptyTong highlights the flask at index 0,0, shows the reaction and steam, recolors
 * the liquid, enables all tools, shrinks the flask material to zero over 10 seconds with DOTween,
 * and completes step 4. PlayCortine starts a CorotinePause built with 15 and TimeToRemove.
 * TimeToRemove slowly deflates the balloon and stops the effects.
 */
using Template;
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;

namespace chemical_reaction_29_Plis
{
    public class Tongs : MonoBehaviour
    {
        public ParticleSystem steam;
        public GameObject flaskMaterial;
        public GameObject reactionAnimation;

        public HighlightObject flask;
        public int stepIndex;

        public FillingSolotion balloon;
        public Liquid.ColoringLiquid colorLiquid;
        CorotinePause corotinePause;


        void Start()
        {
            corotinePause = new CorotinePause(15, TimeToRemove);
            corotinePause.StartEvents();
        }

        public void OnEmptyTong()
        {
            // IndexI and IndexJ are set before SetObjectActive so that the call uses entry 0,0.
            flask.IndexI = 0;
            flask.IndexJ = 0;
            flask.SetObjectActive();
            reactionAnimation.SetActive(true);
            steam.gameObject.SetActive(true);
            steam.Play();
            colorLiquid.MultiColoring(0);
            InteractionTools.instance.ActiveAll();
            flaskMaterial.transform.DOScale(new Vector3(0, 0, 0), 10);
            StepsOrderManager.instance.SetStepCompleted(4);
        }

        public void PlayCortine()
        {
            corotinePause.StartCorotinePause();
        }

        void TimeToRemove()
        {
            // A fillingSpeed of 0.5 makes the balloon deflate toward 0 slowly rather than at its
            // normal rate.
            balloon.fillingSpeed = .5f;
            balloon.Decrease(0f);
            reactionAnimation.SetActive(false);
            steam.Stop();
        }
        /// <summary>
        /// Releases the CorotinePause registered in Start.
        /// </summary>
        private void OnDestroy()
        {
            corotinePause.OnDestroyEvents();
        }
    }
}
