/*
 * Turns the object to a preset pose when it is fixed during a Flower step, then turns it back once
 * the close button is hidden. Awake caches the start angles and components before Start subscribes
 * DoRotate to the fix event, so the listener finds fixObject already set.
 */
using DG.Tweening;
using Magnifying;
using System.Collections;
using Template;
using UnityEngine;
namespace MonocotyledonsDicotyledonsPlants92
{
    public class EventForRotate : MonoBehaviour
    {
        [SerializeField] private Quaternion rotation;
        [SerializeField] private GameObject xButton;
        private Vector3 initRot;
        private FixObject fixObject;
        private MagnifyingTool magnifyingTool;
        private void Start()
        {
            fixObject.objectFixedEvent.AddListener(DoRotate);
        }
        private void Awake()
        {
            initRot = transform.eulerAngles;
            fixObject = GetComponent<FixObject>();
            magnifyingTool = GetComponent<MagnifyingTool>();
        }
        private void DoRotate()
        {
            StartCoroutine(Rotate());
        }
        private IEnumerator Rotate()
        {

            // Any other step type does nothing. Both turns take 0.2 seconds. With autoReturn set,
            // it first waits the magnifier's waitTime, then a frame end, then until xButton is
            // inactive, and only then restores initRot.
            if (StepsOrderManager.instance.CurrentEvventType() == EventStepType.Flower)
            {
                transform.DORotate(rotation.eulerAngles, 0.2f, RotateMode.Fast);
                if (magnifyingTool.autoReturn)
                    yield return new WaitForSeconds(magnifyingTool.waitTime);
                yield return new WaitForEndOfFrame();
                yield return new WaitWhile(() => xButton.activeInHierarchy);
                transform.DORotate(initRot, 0.2f, RotateMode.Fast);
            }
        }

        /// <summary>
        /// This editor menu helper stores the object's current rotation as the target pose.
        /// </summary>
        [ContextMenu("Set Roatation")]
        public void SetRotation()
        {
            rotation = transform.rotation;
        }

    }
}
