/*
 * Waits until this object's AudioSource stops playing, then one more second. It then shows
 * textObj, optionally asks ListInstructionsManager to play the next instruction, and deactivates
 * itself. The wait starts in Start, so it runs once per object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace Template
{
    public class PlayNextText : MonoBehaviour
    {
        [SerializeField]
        private GameObject textObj;

        [SerializeField]
        private bool nextIsInstruction;
        private AudioSource audioSource;

     

        private void Awake()
        {


            audioSource = this.GetComponent<AudioSource>();
        }

        void Start()
        {
            StartCoroutine(Next());
        }

      


        IEnumerator Next() 
        {


            // If the clip has not started by the first check, isPlaying is false and this wait
            // ends at once.
            yield return new WaitUntil(() => !audioSource.isPlaying);

            yield return new WaitForSeconds(1);
            textObj.SetActive(true);

            if (nextIsInstruction) 
            {
                ListInstructionsManager.instance.PalyNextInstruction();
            }
            gameObject.SetActive(false);
        }


    }
}
