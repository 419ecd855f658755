/*
 * Brings a circuit's lamps, lamp materials and wires into line with the current instruction index
 * after each completed step. StepsOrderTemplate's OnStepCompleted starts HandlePins, which makes
 * the pins solid for one second while HandleStepIndex walks every LightData entry. An entry whose
 * off list holds the index shows its lamp unlit and disconnects its wires. One whose on list holds
 * it lights the lamp with that index's material and connects the wires. An unmatched entry past
 * its indexEnd is hidden together with its wires. The resulting onLight then drives the 3D button.
 * WireConnectioin reads onLight and calls EnableLight.
 */
namespace SimpleCircuit5
{
    using System.Collections;
    using System.Collections.Generic;
    using Template;
    using UnityEngine;
    using WireTemplate;

    public class LightsElectric : MonoBehaviour
    {
        public Button3DV1 button3Dv1;
        public Material defaultMaterial;
        public LightData[] lightData;
        public BoxCollider[] pins;
        public bool onLight;
        /// <summary>
        /// Per-entry flag that becomes false once an entry matched either index list, so the
        /// out-of-range branch is skipped. It is reset to true after each entry.
        /// </summary>
        public bool conti = true;
        // Start is called before the first frame update
        void Start()
        {
            StepsOrderTemplate.instance.OnStepCompleted.AddListener(() =>
            {
                StartCoroutine(HandlePins());

            });
        }
        private IEnumerator HandlePins()
        {
            // If the now-current step is already marked completed, nothing changes, not even the
            // pins.
            if (StepsOrderTemplate.instance.steps[ListInstructionsManager.instance.currentIndex].stepCompleted) yield break;

            // Pins stop acting as triggers while the new state is applied and the wires move.
            // After one second they act as triggers again.
            foreach (BoxCollider item in pins)
            {
                item.isTrigger = false;
            }

            HandleStepIndex();

            yield return new WaitForSeconds(1f);
            foreach (BoxCollider item in pins)
            {
                item.isTrigger = true;
            }
        
        }

        public void HandleStepIndex()
        {
            // onLight starts false and becomes true only when a matched on-list entry has
            // isOnLight set. Any one such entry is enough.
            onLight = false;
            foreach (LightData item in lightData)
            {
                if (item.isEnableAllWithOffLight)
                {
                    foreach (int index in item.indexEnableAllWithOffLight)
                    {
                        if (ListInstructionsManager.instance.currentIndex == index)
                        {
                            // Wires are handled only from indexStartEnableLight onward. The lamp
                            // object is shown even before that index.
                            if (ListInstructionsManager.instance.currentIndex >= item.indexStartEnableLight)
                            {
                                // In the off case the wires are disconnected but kept visible.
                                // Their drag is unlocked and their rotation reset.
                                StartCoroutine(HandleWires(item.wireObject, item.wires, false, true));
                            }
                            item.lightObject.SetActive(true);
                            foreach (LightMaterialDataChanges changer in item.lightMaterial.materialDataChanges)
                            {
                                changer.light.SetActive(false);
                            }
                            foreach (MeshRenderer mshLight in item.lightMaterial.meshRendererLight)
                            {
                                mshLight.material = defaultMaterial;
                            }
                            conti = false;
                            // The break ends only the search of this entry's off list. The on list
                            // is still checked, so an index in both lists applies the off state
                            // and then the on state.
                            break;
                        }
                    }
                }
                if (item.isEnableAllWithOnLight)
                {
                    foreach (int index in item.indexEnableAllWithOnLight)
                    {
                        if (ListInstructionsManager.instance.currentIndex == index)
                        {
                            if (ListInstructionsManager.instance.currentIndex >= item.indexStartEnableLight)
                            {
                                StartCoroutine(HandleWires(item.wireObject, item.wires, true, true));
                            }
                            item.lightObject.SetActive(true);
                            // Only the first change whose index equals the current index is used.
                            // For example, with changes for indexes 2 and 4 and current index 4,
                            // the second change's light turns on and its newMaterials go on every
                            // lamp mesh.
                            foreach (LightMaterialDataChanges changer in item.lightMaterial.materialDataChanges)
                            {
                                if (ListInstructionsManager.instance.currentIndex == changer.index)
                                {
                                    changer.light.SetActive(true);
                                    break;
                                }
                            }
                            foreach (LightMaterialDataChanges changer in item.lightMaterial.materialDataChanges)
                            {
                                if (ListInstructionsManager.instance.currentIndex == changer.index)
                                {
                                    foreach (MeshRenderer mshLight in item.lightMaterial.meshRendererLight)
                                    {
                                        mshLight.material = changer.newMaterials;
                                    }
                                    break;
                                }
                            }
                            if (item.isOnLight)
                            {
                                onLight = true;
                            }
                            conti = false;
                            break;

                        }
                    }

                }
                // Reached only by entries that matched neither list at this index.
                if (conti)
                {
                    if (item.isDisableOutOfIndexs)
                    {
                        // Example: with indexEnd 5, index 6 hides the lamp and disconnects and
                        // hides its wires, while index 5 leaves it unchanged.
                        if (ListInstructionsManager.instance.currentIndex > item.indexEnd)
                        {
                            item.lightObject.SetActive(false);
                            StartCoroutine(HandleWires(item.wireObject, item.wires, false, false));
                        }
                    }
                }
                conti = true;

            }
            // The button is switched only when its state differs from onLight, so Switch and
            // SwithcLightColor are not called again when nothing changed.
            if (onLight && !button3Dv1.isOn)
            {
                ButtonLightOn(true);
            }
            else if (!onLight && button3Dv1.isOn)
            {
                ButtonLightOn(false);
            }

        }
        /// <summary>
        /// Waits 0.05 s before the first wire and between each wire, so the wires update one after
        /// another. The container wireObject is set last. When disconnecting, each wire's
        /// DragGameObject, RepostionObject and RotateToEmpty results are used without null checks.
        /// </summary>
        private IEnumerator HandleWires(GameObject wireObject, ElectricWireInfo[] wires, bool isConnected, bool enable)
        {
            yield return new WaitForSeconds(0.05f);
            foreach (ElectricWireInfo wireInfo in wires)
            {
                wireInfo.isConnected = isConnected;
                if (!isConnected)
                {
                    wireInfo.GetComponent<DragGameObject>().blockDrag = false;
                    wireInfo.GetComponent<RepostionObject>().enabled = true;
                    wireInfo.GetComponent<RotateToEmpty>().ResetRotation();
                }
                yield return new WaitForSeconds(0.05f);
                wireInfo.gameObject.SetActive(enable);
            }
            if (wireObject)
                wireObject.SetActive(enable);

        }
        /// <summary>
        /// Applies the material and light of each entry's first change that matches the current
        /// index. It does not touch onLight or the button.
        /// </summary>
        public void EnableLight()
        {
            foreach (LightData item in lightData)
            {
                foreach (LightMaterialDataChanges changer in item.lightMaterial.materialDataChanges)
                {
                    if (ListInstructionsManager.instance.currentIndex == changer.index)
                    {
                        foreach (MeshRenderer mshLight in item.lightMaterial.meshRendererLight)
                        {
                            mshLight.material = changer.newMaterials;
                        }
                        changer.light.SetActive(true);
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// The SwitchKey and SwitchColor components are each given the opposite of the target state
        /// before their switch method is called. onLight is also set, so it matches the button.
        /// </summary>
        public void ButtonLightOn(bool isOn)
        {
            button3Dv1.isOn = isOn;
            button3Dv1.GetComponent<SwitchKey>().isOn = !isOn;
            button3Dv1.GetComponent<SwitchKey>().Switch();
            button3Dv1.GetComponent<SwitchColor>().isOn = !isOn;
            button3Dv1.GetComponent<SwitchColor>().SwithcLightColor();
            onLight = isOn;
        }

    }
}
