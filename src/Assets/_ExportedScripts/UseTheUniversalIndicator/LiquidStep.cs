/*
 * Plays the result of adding a liquid to a glass and reports it to WatchGlassesManager. If
 * isBeaker is set, AddLiquids first lowers the beaker fill. When a bottle is assigned, it then
 * blocks the bottle's drag, clears the picked object, shows and fills the drop, plays the effect,
 * marks the step done, asks the manager to re-check every glass, and highlights entry (0, 0). The
 * key methods rotate the key on Z only when haveKey is set.
 */
using UnityEngine;
using Template;
using DG.Tweening;
using UnityEngine.Events;

namespace UseTheUniversalIndicator
{
    public class LiquidStep : MonoBehaviour
    {
        [SerializeField] ParticleSystem effect;
        [SerializeField] GameObject drop;
        [SerializeField] GameObject key;

        [SerializeField] DragGameObject bottle;
        [SerializeField] FillingSolotion dropFill;
        [SerializeField] FillingSolotion beakerFill;

        public bool isBeaker;
        public bool haveKey;
        public bool isDone;
        public UnityEvent addedDone;

        public void AddLiquids()
        {
            if (isBeaker)
            {
                beakerFill.Decrease(90);
            }


            // Without a bottle, the beaker decrease still happens, but isDone stays as it was and
            // the manager is not asked to re-check.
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



            // Called after isDone is set, so this glass already counts in the manager's check.
            WatchGlassesManager.instance.AllWatchGlassesDone();

            GetComponent<HighlightObject>().IndexI = 0;
            GetComponent<HighlightObject>().IndexJ = 0;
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
            {
                key.transform.DORotate(new Vector3(0, 0, 117), 0.5f);
            }
            
        }
    }
}
