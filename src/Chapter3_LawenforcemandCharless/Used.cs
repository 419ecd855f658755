/*
 * Flags whether an object has been used; Prepare makes every listed input field editable by
 * clearing readOnly.
 */
using UnityEngine;
using TMPro;
namespace MovOnAir
{
    public class Used : MonoBehaviour
    {
        public bool used;
        public TMP_InputField[] inputFields;
        public void Prepare()
        {
            foreach(TMP_InputField t in inputFields)
            {
                t.readOnly = false;
            }
        }
    }
}
