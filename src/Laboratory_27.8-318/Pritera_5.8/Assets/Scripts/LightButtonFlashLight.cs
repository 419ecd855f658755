/*
 * On instruction 5, ChangeColor moves the first light button to its first point, tints its
 * material with the first color, and disables the Button on entry 3. It also shows entries 1 and
 * 2, plays this object's sound and completes the step; on any other instruction it does nothing.
 * GoNext marks the instruction complete and shows a small next-step message.
 */
using Template;
using UnityEngine;
using UnityEngine.UI;

namespace the_effect_of_shadow_dimintion
{
    public class LightButtonFlashLight : MonoBehaviour
    {
        public GameObject[] lightButtton;
        public Color[] redGreenColor;

        public void ChangeColor()
        {
            // lightButtton needs at least four entries and redGreenColor at least one; the guard
            // on instruction 5 keeps clicks at other times from doing anything.
            if (ListInstructionsManager.instance.currentIndex == 5)
            {
                lightButtton[0].GetComponent<MoveToPoint>().MoveTo(0);
                lightButtton[0].GetComponent<Renderer>().material.SetColor("_Color",redGreenColor[0]);
                lightButtton[3].GetComponent<Button>().interactable = false;
                lightButtton[1].SetActive(true);
                lightButtton[2].SetActive(true);
                GetComponent<AudioSource>().Play();
                StepsOrderTemplate.instance.SetStepCompleted();
            }
        }

        public void GoNext()
        {
            ListInstructionsManager.instance.SetComplete();
            MessageRobot.instance.ShowTextMessageWithShareDBWithSize("NotifyCanGoNext",
                false, 2,MessageSize.Samll);
        }
        
     
    }
}
