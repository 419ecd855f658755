/*
 * Controls the results panel, which switches between the table and the filled graph. Enabling the
 * panel shows the table and the graph button; GraphButton and TableButton swap which image and
 * which toggle button are visible. EndExp completes the step only once DrawLine reports something
 * drawn; it then hides the open-graph button and sets drawLine.end. The two back buttons only
 * raise the backOne or backAll flag for DrawLine to act on.
 */
using Template;
using UnityEngine;
using UnityEngine.UI;

namespace Heateing_Curve
{
    public class ResuletPanel : MonoBehaviour
    {
        public static ResuletPanel instance;

        [Header("Tabel attribute")]
        public GameObject tableImage;
        [SerializeField]
        private Button tableButton;
        [SerializeField]
        private Button openGraphButton;

        [Header("Graph Images attribute")]
        public GameObject graphFillImage;

        [Header("Graph buttons attribute")]
        [SerializeField]
        private Button graphFilledButton;

        [Header("Buttons attribute")]
        [SerializeField]
        private Button endButton;
        [SerializeField]
        private Button BackOneStep;
        [SerializeField]
        private Button BackAllSteps;

        [SerializeField]
        private DrawLine drawLine;

        public bool isClick;

        private void OnEnable()
        {
            SetResuelt();
        }

        private void Awake()
        {
            // Listeners are added in Awake, so they are attached once per instance, while OnEnable
            // runs after Awake and again each time the panel is shown.
            graphFilledButton.onClick.AddListener(GraphButton);
            tableButton.onClick.AddListener(TableButton);
            endButton.onClick.AddListener(EndExp);
            BackOneStep.onClick.AddListener(BackOne);
            BackAllSteps.onClick.AddListener(BackAll);
        }

        private void SetResuelt()
        {
            tableImage.gameObject.SetActive(true);
            graphFilledButton.gameObject.SetActive(true);
        }

        private void GraphButton()
        {
            tableImage.gameObject.SetActive(false);
            graphFillImage.gameObject.SetActive(true);
            tableButton.gameObject.SetActive(true);
            graphFilledButton.gameObject.SetActive(false);
        }
        
        private void TableButton()
        {
            graphFillImage.gameObject.SetActive(false);
            tableImage.gameObject.SetActive(true);
            tableButton.gameObject.SetActive(false);
            graphFilledButton.gameObject.SetActive(true);
        }

        public void EndExp()
        {
            // If nothing has been drawn, pressing end leaves the step, the buttons and isClick
            // unchanged.
            if (drawLine.isDraw)
            {
                StepsOrderManager.instance.SetStepCompleted();
                openGraphButton.gameObject.SetActive(false);
                isClick = true;
                drawLine.end = true;
            }
        }

        private void BackOne()
        {
            drawLine.backOne = true;
        }

        private void BackAll()
        {
            drawLine.backAll = true;
        }
    }
}
