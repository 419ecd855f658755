/*
 * Holds string keys that ToolsManager passes to MessageRobot.ShowTextMessageWith to choose which
 * alert is shown.
 */
using UnityEngine;
namespace HorzMov_58
{
    public class Constants : MonoBehaviour
    {
        public const string AlertChangeHeight = "AlertChangeHeight";
        public const string AlertResetTimer = "AlertResetTimer";
        public const string AlertFillDatainTable = "AlertFillDatainTable";
    }
   
}
