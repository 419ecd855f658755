/*
 * Keeps inspector references to a graduated liquid, a plate beaker and blend and effect objects,
 * and compares trigger entries against the first listed object name.
 */
using UnityEngine;

namespace SeparationOfCopper
{
    public class DragLiquid : MonoBehaviour
    {
        [SerializeField] string[] objectsName;
        [SerializeField] Template.FillingSolotion graduatLiquid;
        [SerializeField] Template.Beaker plateLiquid;
         [SerializeField] GameObject blendObj;    
        [SerializeField] GameObject liquidEffect;
        [SerializeField] GameObject graduateEffect;
        private bool empty, isFill;
        
        private void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.name == objectsName[0])
            {
                if (empty)
                {
                    
                }
            }
        }
    }
}
