/*
 * Caches the ColoringLiquid on the same object in Awake and, when ChangeColor is called, passes it
 * the inspector color.
 */
using UnityEngine;
using Liquid;
namespace PrecipitationReactions30
{
    public class StartColorLiquid : MonoBehaviour
    {
        #region Fields 

        public Color color;
        ColoringLiquid coloringLiquid;

        #endregion

        #region UnityCallback 

        void Awake()
        {
            coloringLiquid = GetComponent<ColoringLiquid>();
        }

        #endregion

        #region Callback 


        public void ChangeColor()
        {

            coloringLiquid.Coloring(color);
        }


        #endregion
    }

}
