/*
 * Unlocks a set of input fields for editing when enabled, but only once every paired text label
 * has content.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace FreeFall
{
    public class ActiveInputFields : MonoBehaviour
    {
        public InputField[] field;
        public TextMeshProUGUI[] text;

        private void OnEnable()
        {
            Active();
        }

        public void Active()
        {
            var flag = true;
            // text[i] pairs with field[i]; one empty label leaves all fields untouched, and fields
            // are never locked again here.
            for (int i = 0; i < field.Length; i++)
            {
                if(text[i].text == string.Empty)
                {
                    flag = false;
                    break;
                }
            }
            if(flag)
            {
                for (int i = 0; i < field.Length; i++)
                {
                    field[i].readOnly = false;
                }
            }
        }
    }
}
