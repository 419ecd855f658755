/*
 * Holds the action labels for the carbohydrate characterization experiment. They cover picking up
 * the lighter and the droppers of Benedict's solution, NAOH and H2SO4, filling and emptying them,
 * and handling eight numbered tubes. Each tube has its own pickup, add-to-fire and exit-from-fire
 * label rather than one label built from a number. Code that handles a given tube must therefore
 * pick the matching member by name.
 */
namespace ThecharacterizationOfCarbohydrates
{
    public static class LRSConstant
    {
        public const string PickUpLightr = "Pickup Lighter";
        public const string PickBenedict = "Pickup Benedict's solution Dropper";
        public const string PickNAOH = "Pickup NAOH Dropper";
        public const string PickH2SO4 = "Pickup H2SO4 Dropper";
        public const string PickUPDropper = "Pickup Dropper";
        public const string FillBenedict = "Fill Benedict's solution";
        public const string EmptyBenedict = "Empty Benedict's solution";
        public const string FillNAOH = "Fill NAOH";
        public const string FillH2SO4 = "Fill H2SO4";
        public const string FillDropper = "Fill paper dropper";
        public const string FillPipe5 = "Fill Tube 6";
        public const string FillPipe6 = "Fill Tube 7";
        public const string PickTupe1 = "Pickup Tube 1";
        public const string PickTupe2 = "Pickup Tube 2";
        public const string PickTupe3 = "Pickup Tube 3";
        public const string PickTupe4 = "Pickup Tube 4";
        public const string PickTupe5 = "Pickup Tube 5";
        public const string PickTupe6 = "Pickup Tube 6";
        public const string PickTupe7 = "Pickup Tube 7";
        public const string PickTupe8 = "Pickup Tube 8";

        /// <summary>
        /// The heating labels run from Tube 1 through Tube 8, one per tube. Each value has two
        /// spaces between "Add" and "Tube", so any text built to match them must keep that spacing.
        /// </summary>
        public const string AddToFireTupe1 = "Add  Tube 1 to fire";
        public const string AddToFireTupe2 = "Add  Tube 2 to fire";
        public const string AddToFireTupe3 = "Add  Tube 3 to fire";
        public const string AddToFireTupe4 = "Add  Tube 4 to fire";
        public const string AddToFireTupe5 = "Add  Tube 5 to fire";
        public const string AddToFireTupe6 = "Add  Tube 6 to fire";
        public const string AddToFireTupe7 = "Add  Tube 7 to fire";
        public const string AddToFireTupe8 = "Add  Tube 8 to fire";

        /// <summary>
        /// Each exit label ends with a space, and that space is part of the value in any string
        /// comparison.
        /// </summary>
        public const string ExitFireTupe1 = "Exit Tube 1 from fire ";
        public const string ExitFireTupe2 = "Exit Tube 2 from fire ";
        public const string ExitFireTupe3 = "Exit Tube 3 from fire ";
        public const string ExitFireTupe4 = "Exit Tube 4 from fire ";
        public const string ExitFireTupe5 = "Exit Tube 5 from fire ";
        public const string ExitFireTupe6 = "Exit Tube 6 from fire ";
        public const string ExitFireTupe7 = "Exit Tube 7 from fire ";
        public const string ExitFireTupe8 = "Exit Tube 8 from fire ";

        /// <summary>
        /// The emptying labels differ by tube. Tubes 5 and 6 each have both an H2SO4 and a NAOH
        /// label, while tubes 1 to 4, 7 and 8 only have a Benedict's solution label.
        /// </summary>
        public const string EmptyBenedictTube1 = "Tube1: Empty Benedict's solution";
        public const string EmptyBenedictTube2 = "Tube2: Empty Benedict's solution";
        public const string EmptyBenedictTube3 = "Tube3: Empty Benedict's solution";
        public const string EmptyBenedictTube4 = "Tube4: Empty Benedict's solution";
        public const string EmptyH2SO4Tube5 = "Tube5: Empty H2SO4";
        public const string EmptyNAOHTube5 = "Tube5: Empty NAOH";
        public const string EmptyH2SO4Tube6 = "Tube6: Empty H2SO4";
        public const string EmptyNAOHTube6 = "Tube6: Empty NAOH";
        public const string EmptyBenedictTube7 = "Tube7: Empty Benedict's solution";
        public const string EmptyBenedictTube8 = "Tube8: Empty Benedict's solution";
    }
}
