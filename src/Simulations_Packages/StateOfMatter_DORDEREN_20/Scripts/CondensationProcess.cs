/*
 * Animates condensation on a beaker and a petri dish, then moves to the next step. Process starts
 * a pausable wait of timeToWait. When it ends, StartProcess shows the water drops, starts a second
 * wait of twice that length and lets Update raise each material's detail normal scale. When the
 * second wait ends, the 3D button is reset, the burner's gas is switched and step stepIndex
 * completes. Both CorotinePause helpers are created and subscribed in Start and released in
 * OnDestroy.
 */
using Template;
using UnityEngine;

namespace StateOfMatter_DORDEREN_20
{
    [System.Serializable]
    public class CondensationProcess : MonoBehaviour
    {
        public Renderer beaker;
        public Renderer petri;

        float normalMapScale1;
        float normalMapScale2;

        public float time;
        public float timeToWait;
        private bool isbeakerDone;
        private bool isPetriDone;
        bool isStart;
        public GameObject effectDropWater;
        public BunsenBurner bunsenBurner;
        public Button3D button3D;
        public int currentStep;
        public int stepIndex;
        private CorotinePause corotinePause, corotinePause1;

        private void Start()
        {
            corotinePause = new CorotinePause(timeToWait, StartProcess);
            // With timeToWait 3, the drops appear 3 seconds after Process and the step completes 6
            // seconds after that.
            corotinePause1 = new CorotinePause(timeToWait * 2 , MoveToNextStep);
            corotinePause.StartEvents();
            corotinePause1.StartEvents();
        }

        private void OnDestroy()
        {
            corotinePause.OnDestroyEvents();
            corotinePause1.OnDestroyEvents();
            
        }
        void Update()
        {
            if (isStart == true)
            {
                if (isbeakerDone == false)
                {
                    // Both scales start at zero and grow by time per second. With time 1, the
                    // beaker stops after about 2 seconds and the petri dish after about 5.
                    normalMapScale1 += Time.deltaTime * time;
                    beaker.material.SetFloat("_DetailNormalMapScale", normalMapScale1);
                    // The cast truncates, so the check passes once the scale is at least 2.0 but
                    // below 3.0. The last value written can therefore be slightly above 2.
                    if ((int)normalMapScale1 == 2.0f)
                    {
                        isbeakerDone = true;
                    }
                }
                if (isPetriDone == false)
                {
                    normalMapScale2 += Time.deltaTime * time;
                    petri.material.SetFloat("_DetailNormalMapScale", normalMapScale2);

                    // Same truncating test, at 5, for the petri dish.
                    if ((int)normalMapScale2 == 5.0f)
                    {
                        isPetriDone = true;
                    }
                }
               
            }
        }
        public void Process()
        {
            corotinePause.StartCorotinePause();
        }

        private void StartProcess()
        {

            effectDropWater.SetActive(true);
            corotinePause1.StartCorotinePause();
            isStart = true;
        }

        private void MoveToNextStep()
        {
            
            button3D.isClicked = false;
            bunsenBurner.SwitchGaz();
            StepsOrderManager.instance.SetStepCompleted(stepIndex);
        }

    }
}
