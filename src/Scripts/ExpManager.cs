/*
 * Puts out the flame and stops its sound, but only while instruction 6 is current. TablePanel
 * calls AllSaltsDone once every other-metal answer is completed.
 */
using Template;
using UnityEngine;
using VariationMetals;

namespace VariationMetals
{
    public class ExpManager : MonoBehaviour
    {
        //variable
        public OtherMetals[] otherMetals;
        public GameObject fire;
        public AudioSource fireSound;
        public bool stepComplate = false;

        //action
        public void AllSaltsDone()
        {
            if(ListInstructionsManager.instance.currentIndex == 6)
            {
                fire.SetActive(false);
                fireSound.Stop();
            }
        }
    }
}
