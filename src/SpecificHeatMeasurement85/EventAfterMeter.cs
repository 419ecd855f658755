/*
 * When the thermometer starts a reading, this resets the camera index to 0 and, depending on the
 * instruction index, shows a pair of input fields and moves the camera lens.
 */
using Template;
using UnityEngine;

namespace SpecificHeatMeasurement85
{

    public class EventAfterMeter : MonoBehaviour
    {

        [SerializeField] GameObject[] inputFieldAr, inputFieldEn;
        Temperature.ThermoText thermoText;
        private void Awake()
        {
            thermoText = GetComponent<Temperature.ThermoText>();
        }
        void Start()
        {
            thermoText.onStart.AddListener(GoNextStep);
        }

        private void GoNextStep()
        {
            FPSManager.instance.indexCamera = 0;
            // Index 8 shows pair 0 with lens 1, index 9 shows pair 1 with lens 0, and index 12
            // shows pair 2 with lens 1. Any other index changes only the camera index, so both
            // arrays need at least three entries.
            switch (ListInstructionsManager.instance.currentIndex)
            {

                case 8:
                    inputFieldAr[0].SetActive(true);
                    inputFieldEn[0].SetActive(true);
                    EvvitiaTemplate.CameraLenseManagerV1.instance.CameraLenseMovement(1);

                    break;
                case 9:
                    inputFieldAr[1].SetActive(true);
                    inputFieldEn[1].SetActive(true);
                    EvvitiaTemplate.CameraLenseManagerV1.instance.CameraLenseMovement(0);
                    break;
                case 10:
                case 11:
                    break;
                case 12:
                    inputFieldAr[2].SetActive(true);
                    inputFieldEn[2].SetActive(true);
                    EvvitiaTemplate.CameraLenseManagerV1.instance.CameraLenseMovement(1);

                    break;
                default:
                    break;
            }




        }


    }
}
