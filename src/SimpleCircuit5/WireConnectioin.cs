/*
 * Checks the current step's wiring rules and ends the ones that are satisfied. For each rule that
 * lists the current index, every wire must report isConnected. Then wairDone fires. The rule ends
 * once the button has been pressed through CheckProcessButton or the lamps are already lit, and
 * the 3D button, if assigned, is on. Ending a rule lights the lamps through LightsElectric unless
 * noConnection is set, then raises endRule.
 */
namespace SimpleCircuit5
{
    using Template;
    using UnityEngine;
    using WireTemplate;

    public class WireConnectioin : MonoBehaviour
    {
        public Button3DV1 button3Dv1;
        public LightsElectric lightsElectric;
        public RuleWire[] rules;
        private bool pass;
        /// <summary>
        /// Starts true and is cleared by the first CheckProcessButton call, with no reset. After
        /// that, a rule can end without onLight.
        /// </summary>
        private bool isWaitButton = true;

        public void CheckAllWire()
        {
            CheckProcess();
        }

        public void CheckProcessButton()
        {
            isWaitButton = false;
            CheckProcess();
        }

        private void CheckProcess()
        {
            foreach (RuleWire rule in rules)
            {
                foreach (int item in rule.stepIndex)
                {
                    if (ListInstructionsManager.instance.currentIndex == item)
                    {
                        // pass stays true unless a wire is disconnected, so a rule with an empty
                        // wire array passes.
                        pass = true;
                        foreach (ElectricWireInfo wire in rule.wire)
                        {
                            if (!wire.isConnected)
                            {
                                pass = false;
                                break;
                            }
                        }
                        if (pass)
                        {
                            rule.wairDone.Invoke();
                            // Example: with no button press yet and onLight false, only wairDone
                            // fires and the rule stays open.
                            if (!isWaitButton || lightsElectric.onLight)
                            {
                                if (button3Dv1)
                                {
                                    if (button3Dv1.isOn)
                                    {
                                        EndRule(rule);
                                    }
                                }
                                else
                                {
                                    EndRule(rule);
                                }
                            }
                        }

                    }
                }
            }
            void EndRule(RuleWire rule)
            {
                if (!rule.noConnection)
                {
                    // If the lamps are not logically on but the button shows on, the button colour
                    // is toggled before the lamps are lit.
                    if (!lightsElectric.onLight && button3Dv1 && button3Dv1.isOn)
                    {
                        button3Dv1.GetComponent<SwitchColor>().SwithcLightColor();
                    }
                    lightsElectric.EnableLight();
                }
                rule.endRule.Invoke();
            }
        }
    }
}
