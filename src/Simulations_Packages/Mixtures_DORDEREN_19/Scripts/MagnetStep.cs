/*
 * Reacts when the named object enters this trigger: it calls RemovePicked, shows and fills each
 * ironOnMagnet item, then recolors sand and mix while shrinking mix away.
 */
using UnityEngine;
using DG.Tweening;
using Template;

namespace Mixtures
{
    public class MagnetStep : MonoBehaviour
    {
        [SerializeField] string nameObject;
        [SerializeField] GameObject sand, mix;
        [SerializeField] FillingSolotion[] ironOnMagnet;
        public Color sandColor, mixColor;
        private void OnTriggerEnter(Collider other)
        {
            // Matching is by exact GameObject name, and each matching entry reruns the whole
            // sequence.
            if (other.gameObject.name == nameObject)
            {
                EventsManager.instance.RemovePicked();
                foreach (FillingSolotion item in ironOnMagnet)
                {
                    item.gameObject.SetActive(true);
                    item.Increase(100);
                }
                sand.GetComponent<Renderer>().material.DOColor(sandColor, 2);
                mix.GetComponent<Renderer>().material.DOColor(mixColor, 2);
                // Both color tweens and this scale tween start together and last 2 seconds.
                mix.transform.DOScale(new Vector3(0, 0, 0), 2);
            }
        }

    }
}
