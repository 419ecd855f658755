/*
 * Switches a set of scene objects between interactive and locked. They are interactive only while
 * the instruction list is unfinished and its current index equals stepIndex.
 */
using Template;
using UnityEngine;

namespace CellDivision
{
public class EnableTableComponent : MonoBehaviour
{
    public GameObject[] interActiveObjects;
    public int stepIndex;
    public void InterActiveObjects()
    {
        // Each listed object is handled the same way. Any Collider is toggled, and an input field
        // takes precedence over a Button, so an object that has both only gets its input field
        // changed.
        if(!ListInstructionsManager.instance.Completed && ListInstructionsManager.instance.currentIndex == stepIndex)
        {
            foreach (var item in interActiveObjects)
            {
                if(item.GetComponent<Collider>()!= null)
                {
                    item.GetComponent<Collider>().enabled = true;
                }
                if (item.GetComponent<TMPro.TMP_InputField>() != null)
                {
                    item.GetComponent<TMPro.TMP_InputField>().interactable = true;

                }
                else if(item.GetComponent<UnityEngine.UI.Button>() != null)
                {
                    item.GetComponent<UnityEngine.UI.Button>().interactable = true;
                }
            }
        }
        else
        {
            // Any other state, such as a finished list or a different current step, makes every
            // listed object non-interactive.
            foreach (var item in interActiveObjects)
            {
                if (item.GetComponent<Collider>() != null)
                {
                    item.GetComponent<Collider>().enabled = false;
                }
                if (item.GetComponent<TMPro.TMP_InputField>() != null)
                {
                    item.GetComponent<TMPro.TMP_InputField>().interactable = false;
                }
                else if (item.GetComponent<UnityEngine.UI.Button>() != null)
                {
                    item.GetComponent<UnityEngine.UI.Button>().interactable = false;
                }
            }
        }
    }
}
}
