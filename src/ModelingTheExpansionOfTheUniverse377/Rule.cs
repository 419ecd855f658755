using UnityEngine.Events;

namespace ModelingTheExpansionOfTheUniverse377
{
    /// <summary>
    /// One filling stage of the balloons: the blend shape to fill, its speed, the range it fills over
    /// and what happens when the fill is stopped past its maximum
    /// </summary>
    [System.Serializable]
    public class Rule
    {
        public int index;
        public float speedFilling = 5f;
        public float minFilling;
        public float maxFilling;
        public UnityEvent maxFillingEvent;
    }
}
