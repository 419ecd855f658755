/*
 * Collects message keys as string constants whose values equal their names. BalanceKey and Cube
 * pass the same texts to MessageRobot as literals rather than using these.
 */
using UnityEngine;
using Language;

namespace ArchimedesPrinciple
{
    public class Constants : MonoBehaviour
    {
        public const string AlertFillTableMesssage = "AlertFillTableMesssage";
        public const string AlertWeightInAirMessage = "AlertWeightInAirMessage";
        public const string AlertWeightInLiquidMessage = "AlertWeightInLiquidMessage";
        public const string AlertCalculateWeightMessage = "AlertCalculateWeightMessage";
        public const string AlertPowerMessage = "AlertPowerMessage";
        public const string AlertRepeatStepsMessage = "AlertRepeatStepsMessage";
    }

}
