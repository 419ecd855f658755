/*
 * Collects the fixed action labels for the sodium and copper experiment, covering picking up
 * tools, weighing material on filter paper, folding the paper and mixing solutions with water.
 * Because these are const strings, C# copies each value into every piece of code that uses it at
 * compile time. Changing a value therefore only reaches those users once they are rebuilt.
 */
namespace SoduimCopperExp
{
    public static class LRSConstants
    {
        public const string FilterPaperPickedUp = "Filter paper picked up";
        public const string SpoonPickedUp = "Spoon picked up";
        public const string DistilledWaterPickedUp = "Distilled water beaker picked up";
        public const string StirRodPickedUp = "Stir rod picked up";
        public const string FilterPaperAdded = "Filter paper added to balance";
        public const string FillSpoonWithSoduim = "Fill spoon with soduim";
        public const string FillSpoonWithCopper = "Fill spoon with copper";
        public const string EmptySpoon = "Empty spoon on balance";
        public const string MaterialWeight = "Material weight";
        public const string FilterPaperFloded = "Filter paper folded";
        public const string EmptyMaterialIntoBeaker = "Empty material into beaker";
        public const string DragSoduimSolutionIntoCopperBeaker = "Drag soduim solution into copper beaker";
        public const string DragWaterIntoBeaker = "Drag water into beaker";
        public const string MixMaterialWithWater = "Mix material with water";
    }
}
