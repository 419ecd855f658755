/*
 * Heats a covered beaker. When something enters its trigger while the cover is fixed and the
 * burner is firing, it shows the timer panel and starts the shared Timer. It also disables the
 * burner button, blocks the lighter and sets the solution's filling speed to 0.9. While the timer
 * runs, steam appears from 720 seconds remaining; from 600 the solution decreases and the residue
 * grows toward its final scale. When the timer ends, the instruction is completed, a notice is
 * shown and the burner and steam switch off.
 */
using UnityEngine;

namespace SeparationOfCopper
{
    public class AddToFire : MonoBehaviour
    {
        [SerializeField] Template.FixObject fixObject;// غطاء البيكر
        [SerializeField] Template.BunsenBurner bunsenBurner; // موقد بنزن - اللهب
         public GameObject bunsenButton; // زر موقد البنزن
         public GameObject lighter; // اشتعال اللهب
        [SerializeField] GameObject steamEffect;// بخار
        [SerializeField] GameObject residuum; // مخلفات
        [SerializeField] Template.FillingSolotion solotion;// نحاس
        [SerializeField] bool timerEnd;
        
        private readonly Vector3 finleScale = new Vector3(0.16f, 0.12f, 0.16f);
        private Vector3 initialScal;
        
        private void Start()
        {
            // The inspector value is replaced by the FixObject on this object.
            fixObject = GetComponent<Template.FixObject>();
            Template.Timer.instance.endTime.AddListener(EndTimerEffect);
            initialScal = residuum.transform.localScale;
        }

        private void Update()
        {
            if (Template.Timer.instance.timerIsRunning)
            {
                if (Template.Timer.instance.timeRemaining <= 720)
                {
                    steamEffect.SetActive(true);
                }

                if (Template.Timer.instance.timeRemaining <= 600)
                {
                    solotion.Decrease(0);
                    // Factor is 1 minus remaining over (time − 600), and Lerp clamps it. With time
                    // 900 the residue stays at its initial scale until 300 seconds remain, then
                    // grows linearly to the final scale at 0.
                    residuum.transform.localScale =
                        Vector3.Lerp(initialScal, finleScale, 1 - (Template.Timer.instance.timeRemaining / (Template.Timer.instance.time - 600)));
                }
            }
        }

        void OnTriggerEnter(Collider other)
        {
            // Both conditions must hold at the moment of entry. Lighting the burner afterwards
            // starts nothing until another entry.
            if (fixObject.isFixed && bunsenBurner.isFiring)
            {
                Template.UIReferncePanels.instance.timerPanel.SetActive(true);
                Template.Timer.instance.StartTimer();
                bunsenButton.GetComponent<Collider>().enabled = false;
                lighter.GetComponent<Template.BlockDragObjects>().BlockDarg();
                solotion.fillingSpeed = 0.9f;
            }
        }

        /// <summary>
        /// Raises the solution's filling speed from the 0.9 set when heating starts to 3.
        /// </summary>
        public void SpeedUp()
        {
            solotion.fillingSpeed = 3;
        }

        void EndTimerEffect()
        {
           Template.ListInstructionsManager.instance.SetComplete();
            Template.MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext",false,4);
            bunsenBurner.isFiring = false;
            bunsenBurner.fireFlame.SetActive(false);
            bunsenBurner.StopSound(true);
            steamEffect.SetActive(false);
        }
    }
}
