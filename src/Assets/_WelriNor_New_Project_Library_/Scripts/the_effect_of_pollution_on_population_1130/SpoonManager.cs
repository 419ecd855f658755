/*
 * Runs a spoon that transfers sugar and yeast. SpatAnimation1 and SpatAnimation2 lock the spoon's
 * drag and movement scripts, play the mix animation for the given index and shrink the matching
 * sugar or yeast pile to zero; the yeast version also colors the matching water. When an animation
 * ends, EnableScripts unlocks the spoon and calls GoNextStep, which completes the current step
 * after two transfers at instruction step 5 or 6. spat with sugar, and spat2 with yeast and water,
 * are parallel arrays read at the same index.
 */
using UnityEngine;
using Template;

namespace the_effect_of_pollution_on_population
{
    public class SpoonManager : MonoBehaviour
    {
        public SpatulaMixAnmation[] spat ;
        public SpatulaMixAnmation[] spat2;
        public GameObject[] sugar;
        public GameObject[] yeast;
        public GameObject[] water;
        public GameObject sugarInDish;
        public GameObject yeastInDish;
        public GameObject yeastBills;
        /// <summary>
        /// Counts finished transfers and is reset only when a step is completed.
        /// </summary>
        int counter;
        public int counter2;
        public int counter3;

        public void GoNextStep()
        {
            counter++;

            // && binds before ||, so this reads (step 5 and count 2) or (step 6 and count 2).
            // Transfers at other steps still add to the count.
            if (ListInstructionsManager.instance.currentIndex == 5 && counter == 2 || 
                ListInstructionsManager.instance.currentIndex == 6 && counter == 2)
            {
                StepsOrderTemplate.instance.SetStepCompleted();
                counter = 0;
            }      
        }

        public void ShrinkSugarOnDish()
        {
            sugarInDish.GetComponent<ShrinkObject>().Play();
            // This counter is shared with YeastSugarOnDish. The sugar method resets it to 0 on its
            // second call, but the yeast method never does, so the yeast resize runs only when the
            // count reaches exactly 2.
            counter2++;
            if (counter2 == 2)
            {
                // On the second call, the default shrink has already been played above; it is then
                // replayed at size 1.9.
                sugarInDish.GetComponent<ShrinkObject>().sizeshrink = new Vector3(1.9f, 1.9f, 1.9f);
                sugarInDish.GetComponent<ShrinkObject>().Play();
                counter2 = 0;
            }
        }

        public void YeastSugarOnDish()
        {            
            yeastInDish.GetComponent<ShrinkObject>().Play();
            yeastBills.GetComponent<ShrinkObject>().Play();
            counter2++;
            if (counter2 == 2)
            {              
                yeastInDish.GetComponent<ShrinkObject>().sizeshrink = new Vector3(0.6f, 0.6f, 0.6f);
                yeastBills.GetComponent<ShrinkObject>().sizeshrink = new Vector3(0.5306294f, 0.5306294f, 0.5306294f);
                yeastInDish.GetComponent<ShrinkObject>().Play();
                yeastBills.GetComponent<ShrinkObject>().Play();
            }
        }

        public void SpatAnimation1(int index)
        {
            DisableScripts();
            spat[index].PlayMixAnimation(EnableScripts);
            sugar[index].GetComponent<ShrinkObject>().sizeshrink = new Vector3(0, 0, 0);
            sugar[index].GetComponent<ShrinkObject>().Play();
        }

        public void SpatAnimation2(int index)
        {
            DisableScripts();
            spat2[index].PlayMixAnimation(EnableScripts);
            yeast[index].GetComponent<ShrinkObject>().sizeshrink = new Vector3(0, 0, 0);
            yeast[index].GetComponent<ShrinkObject>().Play();
            water[index].GetComponent<ColoringElemnet>().Coloring();
        }

        public void DisableScripts()
        {
            GetComponent<DragGameObject>().blockDrag = true;
            GetComponent<RepostionObject>().enabled = false;
            GetComponent<RotateWhenDrag>().enabled = false;
            GetComponent<ObjectHight>().enabled = false;
        }

        public void EnableScripts()
        {
            // Unlocks the same four components that DisableScripts locked, then counts the
            // finished transfer.
            GetComponent<DragGameObject>().blockDrag = false;
            GetComponent<RepostionObject>().enabled = true;
            GetComponent<RotateWhenDrag>().enabled = true;
            GetComponent<ObjectHight>().enabled = true;
            GoNextStep();
        }
    }
}
