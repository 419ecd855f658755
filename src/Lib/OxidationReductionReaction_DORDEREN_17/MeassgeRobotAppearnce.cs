/*
 * Shows the given text key on the shared robot message display as a small message for four
 * seconds, with no experiment type.
 */
using Template;
using UnityEngine;

namespace OxidationReductionReaction_DORDEREN_17
{
    public class MeassgeRobotAppearnce : MonoBehaviour
    {
        public void ShowMeassge(string key)
        {
            MessageRobot.instance.ShowTextMessageWithSizeEXPType(key,false,4f,MessageSize.Samll,ExpiremntType.Non) ;

        }
    }
}
