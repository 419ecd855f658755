/*
 * On start, builds the progress list by instantiating one prefab row under the content transform
 * for each instruction the instruction manager reports, and hands each row its index and title.
 */
using UnityEngine;

namespace ProgressPanel
{
    public class ProgressPanelUI : MonoBehaviour
    {
        [SerializeField]
        private GameObject prefab;
        [SerializeField]
        private Transform content;

        private void Start()
        {
                CreateElements();         
        }

        private void CreateElements()
        {
            for (int i = 0; i < Template.ListInstructionsManager.instance.instructionsLength; i++)
            {
                GameObject elementObj = Instantiate(prefab, content);
                // The prefab must carry a ProgressElement, or the next call throws.
                ProgressElement element = elementObj.GetComponent<ProgressElement>();
                element.SetValues(i, Template.ListInstructionsManager.instance.Title(i));
            }
        }
    }
}
