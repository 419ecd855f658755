/*
 * Plays timed hints: Play starts one coroutine for each element, and each waits its own delay
 * before calling that tool's Hint. All delays count from the Play call and do not add up.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Template
{
    [System.Serializable]
    public class ElmentHint
    {
        public  HitTool objects;
        public float time; 
    }
    public class HintToolsManager : MonoBehaviour
    {
        public ElmentHint[] elmentHint;
        public void Play()
        {

            // Calling Play again starts another set of coroutines, so the hints fire again without
            // cancelling earlier ones.
            foreach (ElmentHint elment in elmentHint) 
                StartCoroutine( Active(elment.time,elment.objects));
            

        }
        IEnumerator  Active(float t,HitTool e)
        {
            yield return new WaitForSeconds(t);
            e.Hint();
        }
    }
}
