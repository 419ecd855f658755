/*
 * Lets inspector events mark a numbered step done in StepsOrderTemplate.
 */
using Template;
using UnityEngine;

namespace LeafDicotyledon
{

public class GoNextStep : MonoBehaviour
    {
        public void GoNext(int index)
        {
            StepsOrderTemplate.instance.SetStepCompleted(index);
        }
    }

}
