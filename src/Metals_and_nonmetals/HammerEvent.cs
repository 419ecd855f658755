/*
 * Runs a hammer strike. When this object's trigger meets an object named in an uncompleted
 * metalsRules entry, it snaps to that entry's fixPoint in 0.1 seconds. It then locks dragging,
 * repositioning and its own collider, and sets the Animator's Play flag. The entry swaps objects,
 * either once or one powder stage per hit, plays a sound and counts the hit. EndMix restores
 * movement one second later, and the hit count decides when the entry is completed.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Template;
using TMPro;
using UnityEngine;

namespace Metals_and_nonmetals
{
    public class HammerEvent : MonoBehaviour
    {
        public MetalsEffects[] metalsRules;

        void OnTriggerEnter(Collider other)
        {
            for (int i = 0; i < metalsRules.Length; i++)
            {
                // An entry reacts only while it is not completed; its oneNock and powderMetals
                // flags choose which swap effects apply.
                if(other.gameObject.name == metalsRules[i].metalName && !metalsRules[i].completed)
                {
                    transform.DOMove(metalsRules[i].fixPoint.position, 0.1f);
                    GetComponent<DragGameObject>().blockDrag = true;
                    GetComponent<RepostionObject>().activeRepostion = false;
                    GetComponent<Collider>().enabled = false;
                    GetComponent<Animator>().SetBool("Play", true);
                    if(metalsRules[i].oneNock)
                    {
                        print("iiiiiiiiiii");
                        metalsRules[i].changeObject.SetActive(true);
                        metalsRules[i].oldChangeObject.SetActive(false);
                        SoundSceneManager.instance.PlayClip(1);
                    }

                    // For powder entries each hit shows the next stage and hides its old
                    // counterpart at the same index. This stops once index reaches
                    // changesObject.Length, and oldChangesObject must be at least as long.
                    if(metalsRules[i].powderMetals && metalsRules[i].index < metalsRules[i].changesObject.Length)
                    {
                        print("oooooooooo");
                       metalsRules[i].changesObject[ metalsRules[i].index].SetActive(true);
                       metalsRules[i].oldChangesObject[metalsRules[i].index].SetActive(false);
                       metalsRules[i].index++;
                       SoundSceneManager.instance.PlayClip(2);
                    }

                    StartCoroutine(EndMix());
                    metalsRules[i].count ++;
                }

                // Runs after the count increment in the same pass. So on the second hit of a metal
                // (count 2) it unlocks both dropdowns, turns off the struck object's collider and
                // completes the entry.
                if(metalsRules[i].count >1 && !metalsRules[i].completed)
                {
                    metalsRules[i]._Dropdown.interactable = true;
                    metalsRules[i]._DropdownEN.interactable = true;
                    other.GetComponent<Collider>().enabled = false;
                    metalsRules[i].completed = true;
                }
        
            }
        
        }

        /// <summary>
        /// After one second, undoes the strike lock; it also enables RotateWhenDrag, which
        /// OnTriggerEnter does not change.
        /// </summary>
        IEnumerator EndMix()
        {
             yield return new WaitForSeconds(1);
             GetComponent<DragGameObject>().blockDrag = false;
             GetComponent<RepostionObject>().activeRepostion = true;
             GetComponent<RotateWhenDrag>().enabled = true;
             GetComponent<Animator>().SetBool("Play", false);
             GetComponent<Collider>().enabled = true;
             
        }
    
    }
}
