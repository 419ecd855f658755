/*
 * Serializable table data in which each Column pairs an input field with its expected number and
 * Row groups columns. TableValdation holds columns and try counts, and FixStuff logs a field's
 * text.
 */
using TMPro;
using UnityEngine;

namespace FluidFlow
{
    [System.Serializable]
    public class Column
    {
        public TMP_InputField tMP;
        public float corretValue;
    }
    [System.Serializable]
    public class Row
    {
        public Column[] columns;
    }
    public class TableValdation : MonoBehaviour
    {
        public Column[] tables;
        public int numberOFTries;
        /// <summary>
        /// Defaults to 3 unless changed in the inspector.
        /// </summary>
        public int maxNumberOfTries = 3;

        // Start is called before the first frame update
        void Start()
        {
           

        }

    

        private void FixStuff(TMP_InputField tMP_InputField)
        {
            Debug.Log(tMP_InputField.text);



        }
    }
}
