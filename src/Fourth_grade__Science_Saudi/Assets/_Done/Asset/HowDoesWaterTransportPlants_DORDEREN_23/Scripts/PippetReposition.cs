/*
 * RepositionToInitial waits time seconds, then sets Index to 0 on the RepostionObject1 on this
 * object, at most once after the flag is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Template;
namespace HowDoesWaterTransportPlants_DORDEREN_23
{
    public class PippetReposition : MonoBehaviour
    {
        public float time;
        bool isDone;
        public void RepositionToInitial()
        {
            StartCoroutine(Reposition());
        }

        IEnumerator Reposition()
        {
            // isDone is set only after the wait, so calls made during the wait each start a
            // coroutine that also sets Index.
            if (!isDone)
            {
                yield return new WaitForSeconds(time);
                GetComponent<RepostionObject1>().Index = 0;
                isDone = true;
            }
        }
    }
}
