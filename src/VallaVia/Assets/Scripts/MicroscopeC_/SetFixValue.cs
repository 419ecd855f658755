/*
 * Links a slide to the microscope. When its FixObject raises objectFixedEvent the table is marked
 * slideFixed, and SetSlide makes this object's SlideData the manager's current slide for break
 * checks.
 */
using Template;
using UnityEngine;
using UnityEngine.Events;
namespace MicroScope
{
    public class SetFixValue : MonoBehaviour
    {
        public FixObject fixObject;
        public TableMicroScope table;
        private void Start()
        {
            fixObject.objectFixedEvent.AddListener(FixObject);
        }
        void FixObject()
        {
             table.slideFixed = true;
        }
        public void SetSlide()
        {
            LensMicroScopeManager.instance.cuurentSlide = GetComponent<SlideData>();
        }
    }

}
