/*
 * Holds only a reference to the fillSlider Image.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Acid_and_base_neutralization
{
    public class MixColors : MonoBehaviour
    {
        public Image fillSlider;
    }
}
