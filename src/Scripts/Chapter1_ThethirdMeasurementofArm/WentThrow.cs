using UnityEngine;

namespace HorzMov_58
{
    public class WentThrow : MonoBehaviour
    {
        public string ballName;
        /// <summary>
        /// Only a moving ball counts. The time is recorded and the reset flag is cleared, so the
        /// next throw needs ResetTimer first.
        /// </summary>
        void OnTriggerEnter(Collider other)
        {
            if (other.name.Equals(ballName))//detect went to partical
            {
                if (other.GetComponent<ThrowBall>().mov) //soccer went on air not throw
                {
                    ToolsManager.instance.SetTimer();
                    ToolsManager.instance.isResetTimer = false;
                }
               
            }
        }
    }
}
