/*
 * Removes ice cubes from a dish one per call, in array order, and can show a robot alert asking
 * for another cube.
 */
using UnityEngine;
using Template;
namespace CloudFormation_JO_250
{
    public class EmptyDish : MonoBehaviour
    {
        public SimpleEmptySpoonItem spoonItems;
        public GameObject[] ice;
        /// <summary>
        /// Counts how many cubes have been hidden so far; it also points to the next one to hide.
        /// </summary>
        int index;
        public void EmptyIceDish()
        {
            // After every cube is hidden, further calls do nothing, so the array is never overrun.
            if(index >= ice.Length)
            {
                return;
            }
            ice[index].SetActive(false);
            index++;
        }
        public void AlertMeassge()
        {
            MessageRobot.instance.ShowTextMessageWith("AlertAddAnotherCube", false, 0.5f);
        }
        
    }
}
