/*
 * Holds reference densities for four liquids as constants. On Awake it registers a singleton and
 * copies the constants into a lookup keyed by MaterialType.
 */
using UnityEngine;
using System.Collections.Generic;

namespace LiquidDensity
{
    public class MaterialMass:MonoBehaviour
    {
        public static MaterialMass instance;

        /// <summary>
        /// ClipBoardManager compares typed densities against these exact values, for example corn
        /// oil 0.922.
        /// </summary>
        public const float Water = 1f;
        public const float CornOil = 0.922f;
        public const float CornSyrup = 1.4f;
        public const float Ethanol = 0.79f;

        public Dictionary<MaterialType, float> materialDensityTable = new Dictionary<MaterialType, float>();



        void Awake()
        {
            instance = this;

            // Dictionary.Add throws on a repeated key, so each MaterialType appears exactly once.
            materialDensityTable.Add(MaterialType.Water,Water);
            materialDensityTable.Add(MaterialType.CornOil,CornOil);
            materialDensityTable.Add(MaterialType.CornSyrup,CornSyrup);
            materialDensityTable.Add(MaterialType.Ethanol,Ethanol);
        }
    }
}
