/*
 * Tracks the conductivity circuit as its parts are attached and resets the tools between rounds.
 * The All...Fixed methods count Checker flags and act only when every entry in an array is set.
 * Depending on the method, they complete a step, unlock the first second clip, or, for the second
 * clips, start CompleteStep and light the bulb on step 18. CompleteStep waits two seconds, marks
 * the instruction complete and re-arms ResetAllTools on steps 8 and 14. ResetAllTools and
 * ResetToolsFinelStep each act once until their flag is cleared.
 */
using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;
namespace Electrical_conductivity
{
    public class ExperimentManager : MonoBehaviour
    {
        public Checker[] carbonFix;
        public Checker[] clipsFix;
        public GameObject[] seconedClipsFix;
        public Checker[] holdersFixed;
        public GameObject[] expTools;
        public GameObject[] resetRotate;
        public GameObject bulb;
        public Material material;
        public Material resetMaterial;
        public ParticleSystem[] particle;

        private void Start()
        {
            // Overwrites any inspector value with the bulb's current material. This must happen
            // before AllSeconedClipsFixed swaps the material, or ResetToolsFinelStep would restore
            // the lit one.
            resetMaterial = bulb.GetComponent<Renderer>().material;
        }

        public void AllCarbonFixed()
        {
            int Counter = 0;
            for (int i = 0; i < carbonFix.Length; i++)
            {
                if (carbonFix[i].GraviteFixed)
                {
                    Counter++;
                }
                // Every counting method here follows the same pattern: Counter matches the length
                // only on the last pass when all flags are set, so the action runs once per call,
                // and an empty array does nothing. Example: with 2 of 3 fixed, Counter ends at 2
                // and no step completes.
                if (Counter == carbonFix.Length)
                {
                  
                    // No index is passed here, unlike AllClipsFixed, which completes step 4.
                    StepsOrderTemplate.instance.SetStepCompleted();
                   
                  

                }
            }
        }
        public void AllClipsFixed()
        {
           
            int Counter = 0;
            for (int i = 0; i < clipsFix.Length; i++)
            {
                if (clipsFix[i].ClipsFixed)
                {
                    Counter++;
                }
                if (Counter == clipsFix.Length)
                {
                    StepsOrderTemplate.instance.SetStepCompleted(4);

                }
            }
        }
        /// <summary>
        /// Same count as AllClipsFixed, but instead of completing a step it unlocks dragging and
        /// height on the first second clip and shows an alert.
        /// </summary>
        public void AllClipFixed()
        {

            int Counter = 0;
            for (int i = 0; i < clipsFix.Length; i++)
            {
                if (clipsFix[i].ClipsFixed)
                {
                    Counter++;
                }
                if (Counter == clipsFix.Length)
                {
                    seconedClipsFix[0].GetComponent<DragGameObject>().BlockDrag = false;
                    seconedClipsFix[0].GetComponent<ObjectHight>().enabled=true;
                    MessageRobot.instance.ShowTextMessageWithSize("AlertAttachRedClip", false, 4, MessageSize.Samll);
                  

                }
            }
        }
        public void AllHoldersFixed()
        {
            int Counter = 0;
            for (int i = 0; i < holdersFixed.Length; i++)
            {
                if (holdersFixed[i].HolderFixed)
                {
                    Counter++;
                }
                if (Counter == holdersFixed.Length)
                {
                  
                        StepsOrderTemplate.instance.SetStepCompleted();

                }
            }
        }

        /// <summary>
        /// Set after one reset so repeated calls do nothing; CompleteStep clears it again on steps
        /// 8 and 14.
        /// </summary>
        bool resetOneShot;
        public void ResetAllTools()
        {
            if (!resetOneShot)
            {
                for (int i = 0; i < expTools.Length; i++)
                {
                    // Each component is optional on a tool, so each is looked up and skipped if
                    // missing.
                    if (expTools[i].GetComponent<RepostionObject>())
                    {
                        expTools[i].GetComponent<RepostionObject>().activeRepostion = true;

                    }
                    if (expTools[i].GetComponent<DragGameObject>())
                    {
                        expTools[i].GetComponent<DragGameObject>().blockDrag = false;

                    }
                    if (expTools[i].GetComponent<RotateWhenDrag>())
                    {
                        expTools[i].GetComponent<RotateWhenDrag>().enabled = true;

                    }


                }
                foreach (Checker x in carbonFix)
                    x.GraviteFixed = false;

                foreach (Checker x in clipsFix)
                    x.ClipsFixed = false;
                foreach (Checker x in holdersFixed)
                    x.HolderFixed = false;
                // Second clips are stored as GameObjects, so both clip flags are cleared through
                // their Checker component.
                foreach (GameObject x in seconedClipsFix)
                {
                    x.GetComponent<Checker>().ClipsFixed = false;
                    x.GetComponent<Checker>().SeconedClipsFixed = false;
                }
                foreach (GameObject go in resetRotate)
                {
                    // Resets to the identity rotation, not to whatever rotation the object started
                    // with.
                    go.transform.rotation = Quaternion.identity;
                }
                resetOneShot = true;
            }
           
        }
        public void AllSeconedClipsFixed()
        {

            int Counter = 0;
            for (int i = 0; i < seconedClipsFix.Length; i++)
            {
                if (seconedClipsFix[i].GetComponent<Checker>().SeconedClipsFixed)
                {
                    Counter++;
                }
                if (Counter == seconedClipsFix.Length)
                {

                    // The coroutine starts on every step, while the bulb material and particles
                    // change only on step 18.
                    StartCoroutine(CompleteStep());
                    if (ListInstructionsManager.instance.currentIndex == 18)
                    {
                        bulb.GetComponent<Renderer>().material = material;
                        if (EventsManager.instance)
                        {
                          
                            EventsManager.instance.RemovePicked();
                          
                        }
                        foreach(ParticleSystem r in particle)
                        {
                            r.Play();
                        }
                        
                        bulb.GetComponent<Renderer>().material = material;

                    }
                    
                    

                }
            }
        }
        IEnumerator CompleteStep()
        {
            // Completion and the message come two seconds after the last clip is attached, not at
            // once.
            yield return new WaitForSeconds(2);

          

            MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 4);
            ListInstructionsManager.instance.SetComplete();

           
                if (EventsManager.instance)
                {
                    EventsManager.instance.EnableSwitchStepsOrder1();
                }
            

            // The index is read after SetComplete has run; on 8 or 14, ResetAllTools is re-armed
            // for another round.
            if (ListInstructionsManager.instance.currentIndex == 8 || ListInstructionsManager.instance.currentIndex == 14)
            {
                resetOneShot = false;
            }
        }

        /// <summary>
        /// This flag is private and never cleared in this class, so the final reset runs at most
        /// once per component.
        /// </summary>
        bool resetFinelShot;
        public void ResetToolsFinelStep()
        {
            if (!resetFinelShot)
            {
                for (int i = 0; i < expTools.Length; i++)
                {
                    if (expTools[i].GetComponent<RepostionObject>())
                    {
                        expTools[i].GetComponent<RepostionObject>().activeRepostion = true;

                    }
                    if (expTools[i].GetComponent<DragGameObject>())
                    {
                        expTools[i].GetComponent<DragGameObject>().blockDrag = false;

                    }
                    if (expTools[i].GetComponent<RotateWhenDrag>())
                    {
                        expTools[i].GetComponent<RotateWhenDrag>().enabled = true;

                    }

                }
                foreach (GameObject go in resetRotate)
                {
                    go.transform.rotation = Quaternion.identity;
                }
                resetFinelShot = true;
                // Restores the material saved in Start and stops the particles started on step 18.
                bulb.GetComponent<Renderer>().material = resetMaterial;
                foreach (ParticleSystem r in particle)
                {
                    r.Stop();
                }
            }
        }

    }
}
