/*
 * Fills the burette when it enters this trigger, but only while the instruction index is 4 and
 * fixFunnel reports the funnel added. The fill highlights the burette, shows the pour effect,
 * plays clip 2, calls Increase(50) on NaOhLiquid, colours the burette, increases it by 80 and
 * reports the event. ReBackFunnel lets the funnel be dragged and rotated again, hides the effect
 * and completes step 4.
 */
using UnityEngine;
using Liquid;
using Template;

namespace Acid_and_base_neutralization
{
    public class BuretteObject : MonoBehaviour
    {
        public LiquidManager buretteFill;
        public Color color;
        public FillingSolotion NaOhLiquid;
        public GameObject funnel;
        public GameObject liqudEffect;
        public HighlightObject highlight;
        public Funnels fixFunnel;

        void OnTriggerEnter(Collider other)
        {
            // Both conditions are checked on every entry, so re-entering while they hold repeats
            // the whole fill.
            if (ListInstructionsManager.instance.currentIndex == 4 && fixFunnel.funnelAdded)
            {
                // Matches the exact name Burette; an object with any other name is ignored.
                if (other.gameObject.name == "Burette")
                {
                    highlight.FillMaterial();
                    liqudEffect.SetActive(true);
                    SoundSceneManager.instance.PlayClip(2);
                    NaOhLiquid.Increase(50);
                    buretteFill.Coloring(color);
                    buretteFill.Increase(80);
                    XAPISender.instance.SendLRSEvent("Empty NaOH in burette", "http://adlnet.gov/expapi/verbs/completed", string.Empty);
                }


            }

        }

        public void ReBackFunnel()
        {
            funnel.GetComponent<RepostionObject>().enabled = true;
            funnel.GetComponent<RotateWhenDrag>().enabled = true;
            liqudEffect.SetActive(false);
            StepsOrderManager.instance.SetStepCompleted(4);

            XAPISender.instance.SendLRSEvent("Removed funnel from burette", "http://adlnet.gov/expapi/verbs/completed", string.Empty);
        }

    }

}
