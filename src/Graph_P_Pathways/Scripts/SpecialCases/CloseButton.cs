/*
 * Wires the attached Button so that a click activates every object in Active and then deactivates
 * every object in inActive. Because the second loop runs last, an object listed in both ends up
 * inactive.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Template
{
    public class CloseButton : MonoBehaviour
    {
        public GameObject[] Active;
        public GameObject[] inActive;

        private Button button;


        private void Awake()
        {
            button = GetComponent<Button>();
        }


        void Start()
        {
            button.onClick.AddListener(Close);
        }



        void Close()
        {
            foreach (var item in Active)
            {
                item.SetActive(true);
            }

            foreach (var item in inActive)
            {
                item.SetActive(false);
            }
           
        }



    }
}
