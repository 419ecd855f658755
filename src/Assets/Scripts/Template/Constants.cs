/*
 * Holds shared string identifiers for the template, namely alert message keys and the names of UI
 * panels and buttons. Several values differ from their member names; for example, SwitcherButton
 * holds "SwitcherPanel" and startText holds "StartEpxText". Any matching therefore goes by the
 * value, not the member name.
 */
using UnityEngine;

namespace Template
{
    public static class Constants
    {
        //Messages
        public const string AlertErrorStepsMesssage = "ErrorStepsMessage";
        public const string AlertColorMesssage = "AlertColorMessage";
        public const string AlertWrongMaterialMesssage = "AlertWrongMaterialMesssage";
        public const string AlertUseLighterMesssage = "AlertUseLighterMessage";
        public const string AlertGazButtonMesssage = "ErrorGazButtonMessage";
        public const string AlertGazLeakageMesssage = "GasLeakageMessage";
        public const string AlertFillTableMesssage = "AlertFillTableMesssage";
        public const string AlertInstruction = "AlertInstruction";
        //UI
        public const string MainPanelsAR = "MainPanelsAR";
        public const string SelectPlayTypePanel = "SelectPlayTypePanel";
        public const string SkipPanel = "SkipPanel";
        public const string TargetsPanel = "TargetsPanel";
        public const string QuizPanel = "QuizPanel";
        public const string SettingPanel = "SettingPanel";
        public const string MainBoardPanel = "MainBoardPanel";
        public const string ReplayButton = "ReplayButton";
        public const string SwitcherButton = "SwitcherPanel";
        public const string startText = "StartEpxText";
        public const string SafetyToolsButton = "SafetyToolsButton";
    }
}
