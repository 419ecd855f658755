/*
 * Each time this object is enabled, sets shouldDecrease on its own FillingSolotion, which is
 * cached in Awake because Unity runs Awake before OnEnable.
 */
using Template;
using UnityEngine;

namespace HowDoesLightAffectPlants10
{
    public class EventOnEnableAluminum : MonoBehaviour
    {
        FillingSolotion fillingSolotion;

        private void Awake()
        {
            fillingSolotion = GetComponent<FillingSolotion>();
        }

        private void OnEnable()
        {
            fillingSolotion.shouldDecrease = true;
        }
    }
}
