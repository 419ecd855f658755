/*
 * Picks the input set for the current language and makes every input in it editable. Index 0
 * selects arabic_Input and any other index selects english_Input.
 */
using TMPro;
using Template;
using UnityEngine;

namespace FluidFlow
{
    public class TableInputs : MonoBehaviour
    {

        [SerializeField]
        private TMP_InputField[] arabic_Input;
        [SerializeField]
        private TMP_InputField[] english_Input;

        TMP_InputField[] currentArray;
        // Start is called before the first frame update
        void Start()
        {
        
           
        }

        public void MakeInputsInteractble()
        {
            // The language is read at call time, so a language change before the call is honoured.
            InitCurrentArray();

            for (int i = 0; i < currentArray.Length; i++)
            {
                currentArray[i].interactable = true;
            }
        }

        void InitCurrentArray()
        {
            if (SettingsManager.instance.LanguageIndex == 0)
            {
                currentArray = arabic_Input;
            }
            else
            {
                currentArray = english_Input;
            }
        }
    }
}
