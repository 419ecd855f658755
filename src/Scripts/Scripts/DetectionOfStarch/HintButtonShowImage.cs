/*
 * Forwards this button's clicks to EuqationImage.Clicked, which decides whether the image appears.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace FluidFlow
{
    public class HintButtonShowImage : MonoBehaviour
    {
        public EuqationImage euqationImage;
        // Start is called before the first frame update
        void Start()
        {
            // Needs a Button component on this same object.
            GetComponent<Button>().onClick.AddListener(SetActive);
        }

        void SetActive()
        {
            euqationImage.Clicked();
        }
    }
}
