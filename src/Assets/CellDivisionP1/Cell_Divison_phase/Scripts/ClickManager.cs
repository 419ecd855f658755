/*
 * Turns left-button presses on the microscope rig into actions. While canClick is set, each press
 * is raycast from m_Camera and the hit object's name picks the action. The actions drive
 * MicroscopeManager (screen fill, table and calculator toggles, camera return, monitor canvas),
 * complete steps through StepsOrderManager and send an event through XAPISender. The fill screen
 * completes its own step at once and the following step six seconds later through a coroutine.
 */
using Template;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.Events;
using System.Collections.Generic;
using DG.Tweening;

namespace CellDivision
{
public class ClickManager : MonoBehaviour {
    public MicroscopeManager microscope;
    public Collider microscopeCollider;
    public Camera m_Camera;
    private RaycastHit hit;
    public SetpData fillScreenSetp;

    [HideInInspector]
    public bool canClick;
    public GameObject redDotSprite;
    public string AlertMixmaizeCameraZoom;
    public UnityEvent showRobot;


    public static ClickManager instance { get; private set; }
    /// <summary>
    /// Keeps the first instance. Any later one destroys its whole GameObject, not just this
    /// component.
    /// </summary>
    private void Awake()
    {
        if(instance == null)
        {
            instance = this;
        }else if(instance != this)
        {
            Destroy(this.gameObject);
        }
        canClick = false;
    }
    /// <summary>
    /// Lets a Scope click complete a step only the first time; later Scope clicks still call
    /// microscope.Scope().
    /// </summary>
    bool ScopeOnce;
    // Update is called once per frame
    void Update() {
        ManageRaycast();
    }
    private void ManageRaycast()
    {
        if (Input.GetMouseButtonDown(0))
        {
            if (canClick)
            {
                Ray ray = m_Camera.ScreenPointToRay(Input.mousePosition);


                // Only colliders within 100 units are hit. The checks below are separate ifs, but
                // a hit object has one name, so at most one branch runs per click.
                if (Physics.Raycast(ray, out hit, 100))
                {
                    if (hit.transform.name.CompareTo("Screen") == 0)
                    {
                        // A red dot is placed at the hit point only while the screen is filled and
                        // neither the calculator nor the table is showing.
                        if (!microscope.isCalcShowen && !microscope.isTableShowen && microscope.isScreenFilled)
                        {
                            Instantiate(redDotSprite, hit.point, transform.rotation);
                            XAPISender.instance.SendLRSEvent("Add red Point", ADLVerbs.instance.Completed, string.Empty);

                        }
                            
                    }
                    if (hit.transform.name.CompareTo("BackButton") == 0)
                    {
                        
                        // Restores the UI before the camera moves back. The mask is hidden and the
                        // helper buttons are re-enabled, through HelperPanel when one exists and
                        // through the plain helper button otherwise.
                        UIReferncePanels.instance.maskImg.SetActive(false);
                        if (HelperPanel.instance)
                        {
                            HelperPanel.instance.EnDisButtons(true, null,false);
                        }
                        else
                        {
                            UIReferncePanels.instance.helperPanelButton.GetComponent<Button>().interactable = true;

                        }
                        ClickAnimation(hit.transform.gameObject);
                        microscope.CamBack();
                        showRobot.Invoke();
                        // An open calculator is hidden on exit so it does not stay open outside
                        // the microscope view.
                        if (microscope.isCalcShowen)
                        {
                            microscope.HideCalc();
                        }
                        XAPISender.instance.SendLRSEvent("Exit microscope Button Pressed", ADLVerbs.instance.Pressed, string.Empty);

                    }

                    if (hit.transform.name.CompareTo("TurnOnButton") == 0)
                    {
                        // Completes step index 8 explicitly on every hit, then shows the monitor
                        // canvas.
                        StepsOrderManager.instance.SetStepCompleted(8);
                        ClickAnimation(hit.transform.gameObject);
                        microscope.Canves.SetActive(true);
                        XAPISender.instance.SendLRSEvent("TurnOn microscope Mintor Button Pressed", ADLVerbs.instance.Pressed, string.Empty);
                    }
                    if (hit.transform.name.CompareTo("TableButton") == 0)
                    {
                        ClickAnimation(hit.transform.gameObject);
                        if (microscope.isTableShowen)
                        {
                            microscope.HideTable();
                        }
                        else
                        {
                            microscope.ShowTable();
                        }
                        
                        XAPISender.instance.SendLRSEvent("Table Button Pressed", ADLVerbs.instance.Pressed, string.Empty);

                    }

                    if (hit.transform.name.CompareTo("Scope") == 0)
                    {
                        microscope.Scope();
                        if (!ScopeOnce)
                        {
                            StepsOrderManager.instance.SetStepCompleted();
                            ScopeOnce = true;
                        }


                        XAPISender.instance.SendLRSEvent("Open Scope", ADLVerbs.instance.Completed, string.Empty);

                    }

                    if (hit.transform.name.CompareTo("FillButton") == 0)
                    {
                        ClickAnimation(hit.transform.gameObject);
                        // Only a fill completes fillScreenSetp.index and starts the 6 second timer
                        // for the next step. Unfilling calls no step code, and filling again later
                        // starts another timer.
                        if (!microscope.isScreenFilled)
                        {
                            microscope.FillScreen();
                            StepsOrderManager.instance.SetStepCompleted(fillScreenSetp.index);
                            StartCoroutine(Delay(6));
                            showRobot.Invoke();
                            XAPISender.instance.SendLRSEvent("Focus Mintor Button Pressed", ADLVerbs.instance.Pressed, string.Empty);
                        }
                        else
                        {
                            microscope.UnFillScreen();
                        }
                    }

                    if (hit.transform.name.CompareTo("CalcButton") == 0)
                    {
                        ClickAnimation(hit.transform.gameObject);
                        if (!microscope.isCalcShowen)
                        {
                            microscope.ShowCalc();
                        }
                        else
                        {
                            microscope.HideCalc();
                        }
                        XAPISender.instance.SendLRSEvent("Calculator Button Pressedd", ADLVerbs.instance.Pressed, string.Empty);

                    }
                  

                }
            }
        }
    }

    /// <summary>
    /// Presses the button by tweening its local Z to one absolute value over 0.2 s, then to another
    /// over 0.2 s once the first tween completes.
    /// </summary>
    void ClickAnimation(GameObject button)
    {
        button.transform.DOLocalMoveZ(0.7962f, 0.2f).OnComplete(() =>
        {
            button.transform.DOLocalMoveZ(0.793f, 0.2f);
        });
    }

    /// <summary>
    /// Waits the given seconds, then completes the step whose index follows fillScreenSetp.index.
    /// </summary>
    IEnumerator Delay(float second)
    {
        yield return new WaitForSeconds(second);
        StepsOrderManager.instance.SetStepCompleted(fillScreenSetp.index + 1);

    }
}
}
