/*
 * Holds three dropdown objects and exposes QuizCompleted, which marks the current step complete on
 * StepsOrderTemplate without passing an index.
 */
using UnityEngine;
using Template;

namespace Vascular_Plants_Classification
{
    public class DropDownCheck : MonoBehaviour
    {
        public GameObject dropDownList1;
        public GameObject dropDownList2;
        public GameObject dropDownList3;

        void Start()
        {

        }

        public void QuizCompleted()
        {
            StepsOrderTemplate.instance.SetStepCompleted();
        }
    }
}
