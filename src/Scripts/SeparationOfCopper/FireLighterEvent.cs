/*
 * Subscribes FireEvent to the burner's onFire event in Awake, so bunsenBurner must already be
 * assigned when the object wakes.
 */
using UnityEngine;

namespace SeparationOfCopper
{
    public class FireLighterEvent : MonoBehaviour
    {
        public Template.FixObject fixObject;
        public AddToFire playEffect;
        public Template.BunsenBurner bunsenBurner;
        public GameObject bunsenButton;
        public GameObject lighter;

        private void Awake()
        {
            bunsenBurner.onFire.AddListener(FireEvent);
        }

        public void FireEvent()
        {
        }
    }
}
