/*
 * Serializable data holders with no behaviour. LightData groups a light object, its material swap
 * data, a wire object and wire infos, plus flags and index values that code elsewhere reads.
 */
using UnityEngine;

namespace SimpleCircuit5
{
    [System.Serializable]
    public class LightMaterialDataChanges
    {
        /// <summary>
        /// These explicit default initialisers give the same 0, null and false values that C# would
        /// assign anyway.
        /// </summary>
        public int index = default;
        public GameObject light = default;
        public Material newMaterials = default;
    }

    [System.Serializable]
    public class LightMaterialData
    {
        public MeshRenderer[] meshRendererLight = default;
        public LightMaterialDataChanges[] materialDataChanges = default;
    }
    [System.Serializable]
    public class LightData
    {
        public GameObject lightObject = default;
        public LightMaterialData lightMaterial = default;
        public GameObject wireObject = default;
        public WireTemplate.ElectricWireInfo[] wires = default;
        public bool isEnableAllWithOffLight = default;

        public int indexStartEnableLight = default;

        public int[] indexEnableAllWithOffLight = default;

        public int indexStart = default;

        public int indexEnd = default;

        public bool isEnableAllWithOnLight = default;

        public int[] indexEnableAllWithOnLight = default;

        public bool isEnableLight = default;

        public bool isDisableOutOfIndexs = default;

        public bool isConnectedWithoutLight = default;

        public bool isOnLight = default;
    }

}
