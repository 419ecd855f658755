/*
 * Shows the given text key on the shared robot message display for four seconds, without the extra
 * size and type options.
 */
using Template;
using UnityEngine;

namespace Mixtures
{
    public class RobotAlert : MonoBehaviour
    {
       
        
        public void AlertActive(string key)
        {
            MessageRobot.instance.ShowTextMessageWith(key, false, 4);
        }
    }
}
