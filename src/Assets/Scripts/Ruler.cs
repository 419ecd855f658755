/*
 * Moves the ruler through inspector-set poses with DOTween, one pose per MoveRuler call, and
 * starts the pen when each move ends. Start and end points come from per-paper arrays indexed by
 * ExperimentManager.paperIndex, and RestPosition returns to the pose recorded in Start.
 */
using System;
using UnityEngine;
using DG.Tweening;

namespace Refraction
{
    public class Ruler : MonoBehaviour
    {
        [Header("Ruler Movments")]
        [SerializeField] RulerMovments[] rulerMovments;

        [Space]
        [Header("Ruler Gameobject Refernce")]

        [SerializeField] GameObject obj;
        [Space]
        [SerializeField] string name;
        [SerializeField] Transform[] rulerStartPoint;
        [SerializeField] Transform[] rulerEndPoint;
        [Space]
        [Header("Animation Paramters")]
        [SerializeField] float rulerRotaionDuration = 1f;
        [SerializeField] float rulerMovmentsDuration = 1f;
        /// <summary>
        /// j is the pose within the current group and i the group; j starts at -1 so the first call
        /// uses pose 0.
        /// </summary>
        int j = -1;
        Vector3 startPos;
        Vector3 startRot;
        bool once;

        int rulerMovmentsIndex;


        int i = 0;
        void Start()
        {
            startPos = transform.position;
            startRot = transform.rotation.eulerAngles;
        }
        private void OnTriggerEnter(Collider other)
        {
            // once limits the helper-camera switch to the first matching trigger.
            if (other.name.Contains(name) && !once)
            {
                StepsOrderManager.instance.helperButton.SetActive(false);
                Template.FPSManager.instance.ActiveHelperCamera(1, true);
                once = true;
            }
        }
        public Vector3 StartPoint()
        {
            return rulerStartPoint[ExperimentManager.instance.paperIndex].position;
        }
        public Vector3 EndPoint()
        {
            return rulerEndPoint[ExperimentManager.instance.paperIndex].position;
        }
        public void RestPosition()
        {
            transform.DOMove(startPos, 1f);
            transform.DORotate(startRot, 1f);
        }
        public void MoveRuler()
        {
            // Each group holds three poses, so calls step through (0,0), (0,1), (0,2), (1,0) and
            // so on.
            if (j >= 2)
            {
                j = -1;
                i++;
            }
            j++;
            // The move and rotation run one after the other; on completion
            // ExperimentManager.PenMovment moves the pen.
            DOTween.Sequence().Append(transform.DOMove(rulerMovments[i].transformRefernce[j].position, rulerMovmentsDuration)).Append(transform.DORotate(rulerMovments[i].transformRefernce[j].rotation.eulerAngles, rulerRotaionDuration)).OnComplete(() =>
             {
                 ExperimentManager.instance.PenMovment();
             });
        }
    }
}
