/*
 * SetActive activates this GameObject unless the IsActive flag, set by other code through the
 * property, is already true.
 */
using UnityEngine;
namespace CellularRespiration_DORDEREN_22
{
    public class PlayOneTime : MonoBehaviour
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
