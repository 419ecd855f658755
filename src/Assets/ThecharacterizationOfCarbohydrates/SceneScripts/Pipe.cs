/*
 * Accepts a sanded par: when an object whose ObjectName matches nameToCompare enters and its Pars
 * reports sandPaperUsed, the pipe records it and sets havePar. It then locks the object, tweens it
 * onto parsPosition, fires addToPaper and completes a step. PipeEffects later starts a two-stage
 * delay: after timeToStartChangingColor the par's inner colour change runs, and two seconds later
 * a second step completion follows. Both delays are created and started in Start and released in
 * OnDestroy.
 */
using DG.Tweening;
using Template;
using TMPro;
using UnityEngine;
using UnityEngine.Events;

namespace Replacment
{
    public class Pipe : MonoBehaviour
    {
        [SerializeField] string nameToCompare;
        [SerializeField] Transform parsPosition;
        [SerializeField] Transform placeholder;
        [SerializeField] float duration = 1f;
        [Header("events")]
        public UnityEvent addToPaper;
        public UnityEvent fillPipe;

        [SerializeField] float timeToStartChangingColor = 1;
        [SerializeField] bool changeParsColor = true;

        GameObject currentGameObject;
        public bool havePar = false;
        public bool startChangePipeLiquidColor = false;

        CorotinePause corotinePause;
        CorotinePause corotinePause1;

        private void Start()
        {
            corotinePause = new CorotinePause(timeToStartChangingColor, StartChange);
            corotinePause1 = new CorotinePause(2f, CompleteStep);
            corotinePause.StartEvents();
            corotinePause1.StartEvents();

        }
        private void OnDestroy()
        {
            corotinePause.OnDestroyEvents();
            corotinePause1.OnDestroyEvents();
        }
        private void OnTriggerEnter(Collider other)
        {

            ObjectName objectName = other.GetComponent<ObjectName>();

            if (objectName != null)
            {
                if (objectName.Name.Equals(nameToCompare))
                {

                    // The entering object must also carry Pars, DragGameObject and
                    // RepostionObject. An unsanded par is ignored and can be tried again later.
                    if (other.GetComponent<Pars>().sandPaperUsed == false)
                    {
                        return;
                    }
                    // havePar gates Beaker, which only tips into a pipe that holds a par.
                    havePar = true;
                    currentGameObject = other.gameObject;

                    other.GetComponent<DragGameObject>().blockDrag = true;
                    other.GetComponent<RepostionObject>().enabled = false;
                    SetObjectPosition(other.transform);

                    addToPaper.Invoke();
                    StepsOrderTemplate.instance.SetStepCompleted();
                }
            }
        }


        void SetObjectPosition(Transform transform)
        {
            transform.DORotate(parsPosition.rotation.eulerAngles, duration);
            transform.DOMove(parsPosition.position, duration);
        }
        /// <summary>
        /// With changeParsColor on, call this only after a par has entered, because StartChange
        /// uses the stored object.
        /// </summary>
        public void PipeEffects()
        {
            corotinePause.StartCorotinePause();
        }
        void StartChange()
        {
            if (changeParsColor)
            {
                currentGameObject.GetComponent<Pars>().ChangeColorInsidePipe();
            }
            corotinePause1.StartCorotinePause();
        }
        void CompleteStep()
        {
            StepsOrderTemplate.instance.SetStepCompleted();
        }
    }
}
