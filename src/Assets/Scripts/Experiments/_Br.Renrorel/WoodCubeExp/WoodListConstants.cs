/*
 * Holds string identifiers for the wood cube alerts, the help and validation messages, and the
 * height, width and length cells. Several values differ from their member names; for example,
 * heightText holds "HeightCellText", so any match is against the value. AlertErrorStepsMesssage
 * has the same value as the entry of that name in Template.Constants.
 */
namespace Wood
{
    public static class Constants
    {
        public const string AlertErrorStepsMesssage = "ErrorStepsMessage";
        public const string AlertWrongInputsMesssage = "ErrorInputMessage";
        public const string heightText = "HeightCellText";
        public const string widthText = "WidthCellText";
        public const string lengthText = "LengthCellText";
        public const string Validation = "ValidationErrorMessage";
        public const string Average = "AverageHelpMessage";
        public const string DigitsWarning = "TwoDigitsMessage";
        public const string ChosenWoodType = "ChosenWoodType";
        public const string WoodPieceHasBeenRecorded = "HasBeenRecorded";
        public const string RotateCube = "RotateCube";
    }
}
