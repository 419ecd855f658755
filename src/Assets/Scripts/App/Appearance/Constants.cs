/*
 * Holds string identifiers for alert and error messages, reached through the class name as
 * constants without any instance.
 */
using UnityEngine;

namespace Refraction {
    public class Constants : MonoBehaviour {
        /// <summary>
        /// Wrong Steps Message
        /// </summary>
        public const string AlertErrorStepsMesssage = "ErrorStepsMessage";
        /// <summary>
        /// Turn Color
        /// </summary>
        public const string AlertColorMesssage = "AlertColorMessage";
        /// <summary>
        /// Use Lighter
        /// </summary>
        public const string AlertUseLighterMesssage = "AlertUseLighterMessage";
        /// <summary>
        /// Use Gas Button
        /// </summary>
        public const string AlertGazButtonMesssage = "ErrorGazButtonMessage";
        /// <summary>
        /// Gas-leak message identifier; unlike its neighbours it has no summary.
        /// </summary>
        public const string AlertGazLeakageMesssage = "GasLeakageMessage";
        /// <summary>
        /// Wrong Material
        /// </summary>
        public const string AlertWrongMaterialMesssage = "AlertWrongMaterialMesssage";

        /// <summary>
        /// Identifier for the alert about moving the gate.
        /// </summary>
        public const string AlertMoveGate = "AlertMoveGate";

        /// <summary>
        /// The value is "AlertThrowBall", without the ThreeTime part of the constant's name.
        /// </summary>
        public const string AlertThrowBallThreeTime = "AlertThrowBall";
        public const string AltertRestTimer = "ResetTimeAlert";

        public const string WrongPlace = "WrongPlace";
        /// <summary>
        /// Its value, "Wrong Place" with a space, differs from WrongPlace's value, so the two do
        /// not match each other.
        /// </summary>
        public const string UseMenu = "Wrong Place";
    }
}
