/*
 * Carries out the pour onto one watch glass or beaker. It drains the beaker if flagged, locks the
 * bottle, shows and fills the drop, plays the effect and asks WatchGlassesManager whether every
 * glass is done. The optional key tilts while pouring and swings back afterwards.
 */
using UnityEngine;
using DG.Tweening;
using TMPro;
using UnityEngine.Events;
using Template;

namespace AcidicSubstances
{
    public class LiquidStep : MonoBehaviour
    {
        [SerializeField]
        private ParticleSystem effect;
        [SerializeField]
        private GameObject drop;
        [SerializeField]
        private GameObject key;
        [SerializeField]
        private DragGameObject bottle;
        [SerializeField]
        private FillingSolotion dropFill, beakerFill;
        public bool isBeaker, haveKey;

        public bool isDone = false;
        public UnityEvent addedDone;

        public void AddLiquids()
        {
            if (isBeaker)
            {
                beakerFill.Decrease(90);
            }
            // Without a bottle the method stops after draining the beaker, so isDone stays false
            // and the manager is not asked.
            if (bottle == null)
            {
                return;
            }

            bottle.blockDrag = true;
            EventsManager.instance.RemovePicked();
            drop.SetActive(true);
            dropFill.Increase(100);
            effect.Play();
            isDone = true;
            WatchGlassesManager.instance.AllWatchGlassesDone();
            // Selects highlight slot 0,0 on this object once its liquid has been added.
            GetComponent<HighlightObject>().IndexI = 0; GetComponent<HighlightObject>().IndexJ = 0;
            GetComponent<HighlightObject>().SetObjectActive();
        }

        public void StartRotateKey()
        {
            if (haveKey)
            {
                key.transform.DORotate(new Vector3(0, 0, -3), 2);

            }
        }

        public void EndRotateKey()
        {
            if (haveKey)
                key.transform.DORotate(new Vector3(0, 0, 117), 0.5f);
        }
    }
}
