/*
 * In Start, subscribes to its Dropdown's value changes and routes each change through
 * OnValueChanged to UpdateParameter, without passing on the new index.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace Shadow_characteristics_convex_lens
{
    [RequireComponent(typeof(Dropdown))]
    public class DropdownAnswer : MonoBehaviour
    {

        Dropdown Dropdown;

        // Use this for initialization
        public void Start()
        {
            Dropdown = GetComponent<Dropdown>();
            // The lambda discards the selected index and hands the Dropdown itself to the handler.
            Dropdown.onValueChanged.AddListener((int a) =>
            {
                OnValueChanged(Dropdown);
            });
        }

        void OnValueChanged(Dropdown change)
        {
            UpdateParameter();
        }

        void UpdateParameter()
        {
        }
    }
}
