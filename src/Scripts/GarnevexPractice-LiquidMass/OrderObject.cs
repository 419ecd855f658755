/*
 * Pairs a step index with a material type; StepsOrderManager maps these, and FillManager records
 * fills by the index.
 */
using UnityEngine;
using Template;

namespace LiquidDensity
{
    public class OrderObject : MonoBehaviour
    {
        public int stepIndexs;
        public MaterialType mType;
    }
}
