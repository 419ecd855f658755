/*
 * Turns groups of tools off while a dragged object sits over and below a horizontal band, and
 * turns them back on once it leaves. The drag component's dragging event calls Clamp during the
 * drag. Clamp reads band edges from the shared InteractionTools instance and the current step from
 * ListInstructionsManager. Each rule's status flag records that it disabled its tools, so only
 * that rule restores them. Releasing the mouse re-enables every tool through ActiveAll.
 */
using UnityEngine;
namespace Template
{
    [System.Serializable]
    public class RulesTool
    {
        public string note;
        /// <summary>
        /// Rules with active false are skipped entirely by Clamp.
        /// </summary>
        public bool active = true;
        /// <summary>
        /// Index into InteractionTools.instance.XRangeValues selecting the band's min and max edge
        /// transforms.
        /// </summary>
        public int indexRange;
        public int[] toolIndex;
        /// <summary>
        /// The rule fires only when the current instruction index equals one of these values.
        /// </summary>
        public int[] stepIndex;
        /// <summary>
        /// True while this rule has tools disabled; with an empty toolIndex it is never cleared.
        /// </summary>
        public bool status;

    }
    public class InterActionControl : MonoBehaviour
    {
        public Space space;
        public RulesTool[] rulesTool;
        DragGameObject dragGame;
        /// <summary>
        /// Margin the right point must be below a band edge's y before it counts as under it.
        /// </summary>
        public float minsInBlock = 0.01f;
        public float timeLate = .1f;
        public float maxTime = .5f;

        /// <summary>
        /// Left and right x extents of the dragged object used for the overlap test.
        /// </summary>
        public Transform lPoint;
        public Transform RPoint;
        public Transform DPoint;
        public float currrentTime;
        int index;
        private void Awake()
        {
            // Fetched in Awake so it exists before Start subscribes to its event.
            dragGame = GetComponent<DragGameObject>();
        }
        private void Start()
        {
            dragGame.onDragging.AddListener(Clamp);
        }

        /// <summary>
        /// Re-enables all tools, including those disabled by rules still flagged in status.
        /// </summary>
        public void OnMouseUp()
        {
            InteractionTools.instance.ActiveAll();
        }
        public void SetActiveElment(int index)
        {
            rulesTool[index].active = true;
        }
        public void SetInActiveElment(int index)
        {
            rulesTool[index].active = false;
        }
        /// <summary>
        /// Runs per drag update; each active rule either disables its tools or undoes its own
        /// earlier disabling.
        /// </summary>
        public void Clamp()
        {

            for (int i = 0; i < rulesTool.Length; i++)
            {

                if (rulesTool[i].active)
                {
                    {
                        // Overlap in x, with min and max in either order: an end point strictly
                        // between the edges, or the two points spanning them. Example: edges at 2
                        // and 5, left at 1, right at 3, so right lies between and this passes.
                        if ((lPoint.position.x < InteractionTools.instance.XRangeValues[rulesTool[i].indexRange].xRangsMin.position.x
                && lPoint.position.x > InteractionTools.instance.XRangeValues[rulesTool[i].indexRange].xRangsMax.position.x) ||
(lPoint.position.x > InteractionTools.instance.XRangeValues[rulesTool[i].indexRange].xRangsMin.position.x
                && lPoint.position.x < InteractionTools.instance.XRangeValues[rulesTool[i].indexRange].xRangsMax.position.x) ||
                                (RPoint.position.x < InteractionTools.instance.XRangeValues[rulesTool[i].indexRange].xRangsMin.position.x
                && RPoint.position.x > InteractionTools.instance.XRangeValues[rulesTool[i].indexRange].xRangsMax.position.x) ||
(RPoint.position.x > InteractionTools.instance.XRangeValues[rulesTool[i].indexRange].xRangsMin.position.x
                && RPoint.position.x < InteractionTools.instance.XRangeValues[rulesTool[i].indexRange].xRangsMax.position.x) ||
(lPoint.position.x < InteractionTools.instance.XRangeValues[rulesTool[i].indexRange].xRangsMin.position.x
                && RPoint.position.x > InteractionTools.instance.XRangeValues[rulesTool[i].indexRange].xRangsMax.position.x) ||
(lPoint.position.x > InteractionTools.instance.XRangeValues[rulesTool[i].indexRange].xRangsMin.position.x
                && RPoint.position.x < InteractionTools.instance.XRangeValues[rulesTool[i].indexRange].xRangsMax.position.x))
                        {
                            // With min.y 0 and minsInBlock 0.01, a right point at y -0.5 passes
                            // because -0.5 <= -0.01.
                            if ((RPoint.position.y <= InteractionTools.instance.XRangeValues[rulesTool[i].indexRange].xRangsMin.position.y - minsInBlock
                || RPoint.position.y <= InteractionTools.instance.XRangeValues[rulesTool[i].indexRange].xRangsMax.position.y - minsInBlock))
                            {
                                for (int j = 0; j < rulesTool[i].stepIndex.Length; j++)
                                {
                                    // Below the band but on a non-listed step, nothing changes and
                                    // status keeps its value.
                                    if (ListInstructionsManager.instance.currentIndex == rulesTool[i].stepIndex[j])
                                    {
                                        index = i;
                                        rulesTool[i].status = true;
                                        for (int k = 0; k < rulesTool[i].toolIndex.Length; k++)
                                        {
                                            InteractionTools.instance.DeActive(rulesTool[i].toolIndex[k]);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Above the band again: restore only if this rule disabled the
                                // tools.
                                if (rulesTool[i].status)
                                {
                                    for (int k = 0; k < rulesTool[i].toolIndex.Length; k++)
                                    {
                                        InteractionTools.instance.Active(rulesTool[i].toolIndex[k]);
                                        rulesTool[i].status = false;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // No x overlap: same restore as above.
                            if (rulesTool[i].status)
                            {
                                for (int k = 0; k < rulesTool[i].toolIndex.Length; k++)
                                {
                                    InteractionTools.instance.Active(rulesTool[i].toolIndex[k]);
                                    rulesTool[i].status = false;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
