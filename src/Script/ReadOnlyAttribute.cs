using UnityEngine;

namespace Template
{
    /// <summary>
    /// Carries no data. It only marks fields such as currentAngle and angularVelocity.
    /// </summary>
    public class ReadOnlyAttribute : PropertyAttribute
    {
    }
}
