/*
 * Coordinates the refraction lab scene through a static instance set in Awake. It moves the ruler,
 * pen, protractor, glass slab and pins as lines are drawn on a series of angle papers. The count
 * of objects in activeLineInScence decides each next move. paperIndex is shared with Ruler and
 * TableManager, which index their per-paper arrays with it, so it has to match the paper on show.
 * FinishedCurrentPaper and ResetTry advance papers and restore tools, and several branches check
 * StepsOrderManager for the repeat step.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Template;

namespace Refraction
{
    [System.Serializable]
    public class RulerPath
    {
        public Vector3 position;
        public Quaternion  roation;
    }

    [System.Serializable]
    public class Angle
    {
        public float angle;
        public RulerPath[] rulerPaths;
    }

    
    /// <summary>
    /// <class name="ExperimentManager">
    /// Handle Lab Tools and steps
    /// </class>
    /// </summary>
    public class ExperimentManager : MonoBehaviour
    {
        /// <summary>
        /// Every Awake overwrites it, so the last instance to wake wins; Ruler, TableManager and
        /// AnglesPaperManager reach this object through it.
        /// </summary>
        public static ExperimentManager instance;

        
        /// <summary>
        /// Indexed by paperIndex to show the theta labels and refraction-pin group of the paper in
        /// use.
        /// </summary>
        public AnglePaper[] anglePapers;

        [Header("Ui Reference")]
        public GameObject protractorButton;

        [Header("Refraction Points")]
        public Vector2 refractionPointPos;
        /// <summary>
        /// Copied from the active paper's correctRefractionAngle in Start and FinishedCurrentPaper,
        /// and by AnglesPaperManager once a paper has moved.
        /// </summary>
        public float refractionAngle;
        public bool showRefraction;

        [Header("Exp tools")]
        [Space]
        public Ruler ruler;
        public Pen pen;
        public PinsHolder pinsHolder;
        public GlassSlab glassSlab;
        public Protractor protector;
        public Pin[] pins;

        [Header("Lines Atrriubies")]
        [Space]
        public float[] linesLength;
        /// <summary>
        /// RulerMovment branches on its Count; DeleteLines and ResetTry destroy every entry and
        /// then empty the list.
        /// </summary>
        public List<GameObject> activeLineInScence;

        [Space]
        public GameObject[] pinsGameobject;
        public GameObject[] objectsCollider;
        public GameObject[] papers;
        /// <summary>
        /// Incremented by ResetTry and FinishedCurrentPaper and used as an array index by Ruler,
        /// TableManager and this class.
        /// </summary>
        public int paperIndex;
        public bool canDraw;
        public int drawsCounter;

        /// <summary>
        /// When set, ResetTry destroys the current paper, activates the next one and clears the
        /// flag again.
        /// </summary>
        public bool canSkipToNextPaper;
        public GameObject procterCamera;
        public GameObject buttonCamera;
        void Awake()
        {
            instance = this;
            activeLineInScence = new List<GameObject>();
        }
        private void Start()
        {
            // Reads AnglesPaperManager.instance, which that class assigns in its own Awake, so
            // this waits for Start.
            refractionAngle = AnglesPaperManager.instance.GetActivePaper().correctRefractionAngle;
        }
        void Update()
        {
            if (Application.isEditor)
            {
                if (Input.GetKeyDown(KeyCode.A))
                {
                    FinishedCurrentPaper();
                }
            }
        }

        #region Helper Functions

        /// <summary>
        /// >function<
        /// Used in both refraction points
        /// </function>
        public void ShowRefraction()
        {
            showRefraction = true;
        }
        /// <summary>
        /// >function<
        /// Used in both refraction points
        /// </function>
        public void HideRefraction()
        {
            showRefraction = false;
        }


        /// <summary>
        /// With 2 lines, shows the second theta label and places the pen circle at the ruler's
        /// start x for this paper. With 3 lines, shows the first theta label and stops the ruler;
        /// if the current step is the repeat step, both observation inputs for this paper are
        /// enabled. Any other count moves the ruler to its next pose.
        /// </summary>
        public void RulerMovment()
        {
                if (activeLineInScence.Count == 2)
                {
                    anglePapers[paperIndex].thetaText2.SetActive(true);
                    pen.circle.transform.position = new Vector3(ruler.StartPoint().x, pen.circle.transform.position.y, pen.circle.transform.position.z);
                    pen.circle.SetActive(true);
                }

                if (activeLineInScence.Count == 3)
                {
                    anglePapers[paperIndex].thetaText.SetActive(true);
                }
            if (activeLineInScence.Count == 3)
            {
                if (isRepeatStep())
                {

                    TableManager.instance.EnableIputO1();
                    TableManager.instance.EnableIputO2();
                }

            }
            else
            {
                ruler.MoveRuler();
            }
        }
        /// <summary>
        /// Returns early unless TableManager sees both angle cells of its tracked row filled, a
        /// check that also advances that row. It then clears lines and may swap papers. Every
        /// listed object gets its collider, repositioning and dragging back and is unfixed.
        /// </summary>
        public void ResetTry()
        {
            if (!TableManager.instance.CheckIfCanSkipToNextPaper())
            {
                return;
            }
            foreach (var item in activeLineInScence)
            {
                Destroy(item);
            }
            activeLineInScence.Clear();
            if (canSkipToNextPaper)
            {
                Destroy(papers[paperIndex]);
                paperIndex++;
                papers[paperIndex].SetActive(true);
                canSkipToNextPaper = false;
            }

            // Each element needs a BoxCollider; the other components are optional and reset only
            // when present.
            foreach (var item in ListExperimentObjects.instance.elements)
            {
                item.GetComponent<BoxCollider>().enabled = true;
                if (item.GetComponent<RepostionObject>())
                {
                    item.GetComponent<RepostionObject>().enabled = true;
                }
                if (item.GetComponent<DragGameObject>())
                {
                    item.GetComponent<DragGameObject>().blockDrag = false;
                }
                if (item.GetComponent<Drag>())
                {
                    item.GetComponent<Drag>().canMoving = true;
                    item.GetComponent<Drag>().Reset();
                }
                if (item.GetComponent<FixObject>())
                {
                    item.GetComponent<FixObject>().isFixed = false;
                }
                if (item.GetComponent<Pin>())
                {
                    item.GetComponent<Pin>().isFixed = false;
                }
            }
        }

        public void ShowAngleDrawing()
        {
            ruler.MoveRuler();
            glassSlab.EnableRepostion();
        }
        public void PenMovment()
        {
            pen.Move();
        }

        /// <summary>
        /// During the repeat step it also hides the zoom button camera, calling Zoom first when
        /// isZoom is set, shows the protractor camera and removes the helper camera.
        /// </summary>
        public void ResetTools()
        {
            pen.ResetPosition();
            ruler.RestPosition();
            protector.ResetPosition();
            if (isRepeatStep())
            {
                buttonCamera.SetActive(false);

                if (buttonCamera.GetComponent<ZoomButton>().isZoom)
                {
                    buttonCamera.GetComponent<ZoomButton>().Zoom();
                }

                procterCamera.SetActive(true);

                FPSManager.instance.RemoveHelperCamera();
            }
        }

        /// <summary>
        /// refractionAngle is read here from the paper that is still active, because NextPaper
        /// activates the next paper only when its move animation ends; the new paper's angle
        /// overwrites it then. paperIndex and AnglesPaperManager's own index advance together here.
        /// </summary>
        public void FinishedCurrentPaper()
        {
            DeleteLines();
            refractionAngle = AnglesPaperManager.instance.GetActivePaper().correctRefractionAngle;
            paperIndex++;
            protector.ResetPosition();
            AnglesPaperManager.instance.NextPaper();

            procterCamera.SetActive(false);
            buttonCamera.SetActive(true);
            pen.circle.SetActive(false);
        }
        public void ResetPins()
        {
            pinsHolder.ResetPins();
            glassSlab.EnableDragging();
        }
        /// <summary>
        /// true hides every pin object and shows the current paper's refraction pins; false does
        /// the reverse.
        /// </summary>
        public void ShowHide_ReferactionPoint(bool value)
        {
            if (value)
            {
                foreach (GameObject item in pinsGameobject)
                {
                    item.SetActive(false);
                }
            }
            else
            {
                foreach (GameObject item in pinsGameobject)
                {
                    item.SetActive(true);
                }
            }
            anglePapers[paperIndex].pinsReferaction.SetActive(value);
        }
        private void DeleteLines()
        {
            foreach (GameObject item in activeLineInScence)
            {

                Destroy(item);
            }
            activeLineInScence.Clear();
        }

        /// <summary>
        /// Needs exactly three fixed items, counting the slab and each pin. For example, slab plus
        /// two fixed pins gives 3: the zoom button camera is hidden and ActiveHelperCamera(1, true)
        /// is called. Any other total does nothing.
        /// </summary>
        public void EveryToolInCorrectPosition()
        {

            int checkItems = 3;
            int value = 0;

            if (glassSlab.IsFixed())
            {
                value++;
            }
            for (int i = 0; i < pins.Length; i++)
            {
                if (pins[i].IsFixed())
                {
                    value++;
                }
            }
            if (checkItems == value)
            {
                buttonCamera.SetActive(false);
                FPSManager.instance.ActiveHelperCamera(1, true);
            }
        }

        /// <summary>
        /// Compares the type of the step at ListInstructionsManager's current index with
        /// RepatTheProcess.
        /// </summary>
        public bool isRepeatStep()
        {
            return StepsOrderManager.instance.CurrentEvventType() == EventStepType.RepatTheProcess;
        }
        #endregion
    }
}
