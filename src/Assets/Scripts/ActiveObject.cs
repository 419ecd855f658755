/*
 * Shows a set of objects only while the instruction list sits at one chosen index, and rechecks
 * this on every nextStep event. Once IsDone is set, the objects are left as they are.
 */
using Template;
using UnityEngine;

namespace ChemicalSedimentaryRocksdoIKnowAboutPine244 {
public class ActiveObject : MonoBehaviour
{
    public GameObject[] activeObject;
    /// <summary>
    /// Instruction index at which every object in activeObject is shown.
    /// </summary>
    public int activeIndex;
    bool isActive = false;
    private bool isDone = false;
    public bool IsDone { get => isDone; set => isDone = value; }
    void Start()
    {
        EventsManager.nextStep += Enable;
    }
   
    void OnDestroy()
    {
        EventsManager.nextStep -= Enable;
    }
    void Enable()
    {
        if (!IsDone) {
            if (ListInstructionsManager.instance.currentIndex == activeIndex)
            {
                SetActive(true);
            }
            else
            {
                // Outside the target index, objects are hidden only if this script last showed
                // them, so objects it never enabled are left alone.
                if (isActive) SetActive(false);
            }
        }
    }
    void SetActive(bool active)
    {
        isActive = active;
        foreach (var obj in activeObject)
        {
            obj.SetActive(active);
        }
    }
}
}
