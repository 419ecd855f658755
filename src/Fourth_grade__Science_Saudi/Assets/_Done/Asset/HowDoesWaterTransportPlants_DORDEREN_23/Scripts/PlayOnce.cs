/*
 * SetActive activates this GameObject unless the IsActive flag, set by other code through the
 * property, is already true.
 */
using UnityEngine;
namespace HowDoesWaterTransportPlants_DORDEREN_23
{
    public class PlayOnce : MonoBehaviour
    {
        bool isActive;
        public bool IsActive { get => isActive; set => isActive = value; }

        public void SetActive()
        {
            if (!IsActive)
            {
                gameObject.SetActive(true);
            }
        }
    }
}
