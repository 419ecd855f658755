/*
 * On the first click, shows the lamp light, sinks the button by 0.001 over one second, recolours
 * it, plays a click and enables every pot collider so the pots become usable.
 */
using DG.Tweening;
using Template;
using UnityEngine;


namespace PropagationByCuttings
{
    public class LampButton : MonoBehaviour
    {
        public GameObject lampButton;

        public GameObject lampLight;

        public Collider[] pots;

        ChangeColorObject colorObject;

        AudioSource clickSound;

        bool isLighting;

        void Start()
        {
            colorObject = GetComponent<ChangeColorObject>();

            clickSound = GetComponent<AudioSource>();
        }

        private void OnMouseDown()
        {
            if (!isLighting)
            {
                lampLight.SetActive(true);

                lampButton.transform.DOMoveY(transform.position.y - 0.001f, 1);

                colorObject.ChangeColor(0);

                clickSound.Play();

                // Disabling its own collider, together with isLighting, keeps a second click from
                // repeating the sequence.
                gameObject.GetComponent<Collider>().enabled= false;

                foreach (Collider collider in pots)
                {
                    collider.enabled = true;
                }

                isLighting = true;

            }
        }
    }
}
