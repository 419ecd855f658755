/*
 * Plays the powder-mixing sequence as a chain of three CorotinePause timers. PlayAnimation locks
 * the spoon and starts the first timer. Play1 starts the mixing animation and the second timer,
 * and Play2 starts the sound and the third. StartScle shrinks the drips while growing the mixed
 * powder. When the spoon animation reports its end, AnimationEnd frees the spoon, completes the
 * step, hides the drips and stops the sound.
 */
using UnityEngine;
using Template;
using DG.Tweening;
namespace InvestigationOfElectricForce
{
    public class PowderMaterialsStep : MonoBehaviour
    {
        public GameObject[] dripInDish;
        public GameObject spoon;
        public GameObject dish;
        public GameObject mixPowder;
        public AudioSource mixPowderSound;
        CorotinePause corotinePause;
        CorotinePause corotinePause1;
        CorotinePause corotinePause2;
        private void Start()
        {
            // The pauses are built with 0.9, 1.2 and 2, and each is started by the previous
            // callback, so their waits follow one another rather than overlap.
            corotinePause = new CorotinePause(0.9f, Play1);
            corotinePause1 = new CorotinePause(1.2f, Play2);
            corotinePause2 = new CorotinePause(2f, StartScle);
            corotinePause.StartEvents();
            corotinePause1.StartEvents();
            corotinePause2.StartEvents();
        }
        private void OnDestroy()
        {
            corotinePause.OnDestroyEvents();
            corotinePause1.OnDestroyEvents();
            corotinePause2.OnDestroyEvents();
        }
        public void RemoveAll()
        {
            spoon.GetComponent<DragGameObject>().blockDrag = true;
            EventsManager.instance.RemovePicked();
        }
        public void PlayAnimation()
        {
            EventsManager.instance.RemovePicked();
            spoon.GetComponent<DragGameObject>().blockDrag = true;
            spoon.GetComponent<RotateWhenDrag>().enabled = false;
            spoon.GetComponent<Collider>().enabled = false;
            spoon.GetComponent<RepostionObject>().enabled = false;
            // RotateToEmpty is removed here and not re-added, unlike the components that
            // AnimationEnd re-enables.
            Destroy(spoon.GetComponent<RotateToEmpty>());
            corotinePause.StartCorotinePause();
        }
        void Play1()
        {
            // AnimationEnd runs when the spoon's animation finishes, independently of the
            // remaining pauses.
            spoon.GetComponent<SpatulaMixAnmation>().PlayMixAnimation(AnimationEnd);
            corotinePause1.StartCorotinePause();

        }
        void Play2()
        {
            mixPowderSound.Play();
            corotinePause2.StartCorotinePause();
        }
        void StartScle()
        {
            foreach (var item in dripInDish)
            {
                item.transform.DOScale(new Vector3(0, 0, 0), 3);
            }
            mixPowder.transform.DOScale(new Vector3(1.3f, .5f, 1.3f), 3);
        }
        void AnimationEnd()
        {
            spoon.GetComponent<RepostionObject>().enabled = true;
            spoon.GetComponent<RotateWhenDrag>().enabled = true;
            StepsOrderManager.instance.SetStepCompleted();
            foreach (var item in dripInDish)
            {
                item.SetActive(false);
            }
            mixPowderSound.Stop();
        }
    }
}
