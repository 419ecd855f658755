/*
 * Each time editing ends on this object's InputField, reads the current step's event type from the
 * FluidFlow StepsOrderManager.
 */
using UnityEngine;
using Template;
using UnityEngine.UI;

namespace FluidFlow
{
    public class InputFluid : MonoBehaviour
    {
        public string correctAnswer;
        public EventStepType eventStepType;

        private InputField inputField;


        // Start is called before the first frame update
        void Start()
        {
            // The submitted text is ignored. This object needs an InputField component.
            GetComponent<InputField>().onEndEdit.AddListener(delegate (string a)
            {
                X();
            });
        }

        void X()
        {
            EventStepType type = StepsOrderManager.instance.CurrentEvventType();

        }
    }
}
