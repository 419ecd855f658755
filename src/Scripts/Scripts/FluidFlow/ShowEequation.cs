using UnityEngine;
using UnityEngine.UI;

namespace FluidFlow
{
    public class ShowEequation : MonoBehaviour
    {
        public GameObject equ;

        // Start is called before the first frame update
        void Start()
        {
            // The button only shows equ; nothing here hides it again.
            GetComponent<Button>().onClick.AddListener(() => { equ.SetActive(true); });
        }

    }
}
