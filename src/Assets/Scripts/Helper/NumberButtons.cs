/*
 * Gets the Button on this object in Awake and, in Start, registers SetN as its click handler; n is
 * set in the Inspector.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Template
{
    public class NumberButtons : MonoBehaviour
    {
        Button nButton;
        [SerializeField]
        private int n;
        private void Awake()
        {
            nButton = GetComponent<Button>();
        }
        private void Start()
        {
            nButton.onClick.AddListener(SetN);
        }
        private void SetN()
        {
        }
    }
}
