/*
 * Unlocks a material's table input fields once the weighing component reports that all weights are
 * taken. Start subscribes to the weightAllEvent of the assigned ObjectsWeight. When that event
 * fires, the cube field decides whether the wood fields or the metal fields become interactable.
 * The second wood or metal set is unlocked as well, but only while the instruction index is 10.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Template;

namespace ArchimedesPrinciple
{
    public class EnabledFields : MonoBehaviour
    {
        /// <summary>
        /// AllCubes, the default, matches no case, so the event unlocks nothing until this is set
        /// to wood or metal.
        /// </summary>
        public CubeMatieral cube = CubeMatieral.AllCubes;
        public static EnabledFields instance;
        [SerializeField] TMP_InputField[] inputFieldwood;
        [SerializeField] TMP_InputField[] inputFieldGylsrinwood;
        [SerializeField] TMP_InputField[] inputFieldMetal;
        [SerializeField] TMP_InputField[] inputFieldGylsrinMetal;
        public CalculateWeight.ObjectsWeight objectsWeight;
        void Start()
        {
            instance = this;
            // objectsWeight has to be assigned in the inspector, because subscribing reads its
            // event directly.
            objectsWeight.weightAllEvent.AddListener(EnabledTableFields);
        }

        void EnabledTableFields()
        {
            switch (cube)
            {
                case CubeMatieral.wood:
                    {
                        foreach (TMP_InputField item in inputFieldwood)
                        {
                            item.interactable = true;
                        }
                        // At instruction 10 both sets of the material open together. At other
                        // indexes only the first set opens.
                        if (ListInstructionsManager.instance.currentIndex == 10)
                        {
                            foreach (TMP_InputField item in inputFieldGylsrinwood)
                            {
                                item.interactable = true;
                            }
                        }
                    }
                    break;
                case CubeMatieral.metal:
                    {
                        foreach (TMP_InputField item in inputFieldMetal)
                        {
                            item.interactable = true;
                        }
                        if (ListInstructionsManager.instance.currentIndex == 10)
                        {
                            foreach (TMP_InputField item in inputFieldGylsrinMetal)
                            {
                                item.interactable = true;
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
        }
    }
}
