/*
 * Counts calls to CounterIncrease, starting from zero, and writes the new total into the assigned
 * TextMeshPro label each time.
 */
using UnityEngine;
using TMPro;

namespace EarthwormSaveItsLife_JO_334
{
    public class Counter : MonoBehaviour
    {
        [SerializeField] TextMeshProUGUI textMesh;
        private float result;
        
        public void CounterIncrease()
        {
            result++;
            textMesh.text = result.ToString();
        }
    }
}
