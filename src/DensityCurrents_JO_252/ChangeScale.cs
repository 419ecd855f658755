/*
 * Grows or shrinks this object's local scale by a fixed step. Calls add up, so one increase
 * followed by one decrease brings back the original scale.
 */
using Template;
using UnityEngine;

namespace DensityCurrents_JO_252
{
    public class ChangeScale : MonoBehaviour
    {
        [SerializeField] Vector3 scaleValue;
        public void IncreaseObjectScale()
        {
            transform.localScale += scaleValue;
        }
        public void DecreaseObjectScale()
        {
            transform.localScale -= scaleValue;
        }
    }
}
