/*
 * Shows one of two table objects to match the ball name stored on ExperimentManager, each time it
 * is enabled and that manager exists.
 */
using UnityEngine;

namespace FreeFall
{
    public class SelectTable : MonoBehaviour
    {
        public GameObject[] table;

        private void OnEnable()
        {
            if(ExperimentManager.instance)
            {
                Select();
            }
        }

        public void Select()
        {
            switch (ExperimentManager.instance.nameBall)
            {
                case "Metal":
                    table[0].SetActive(true);
                    table[1].SetActive(false);
                break;
                case "Cork":
                    table[0].SetActive(false);
                    table[1].SetActive(true);
                break;
                // Any other name, including empty or null, falls back to the first table, like
                // Metal.
                default: 
                    table[0].SetActive(true);
                    table[1].SetActive(false);
                break;
            }
        }
    }
}
