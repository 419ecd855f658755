using System.Reflection;
using UnityEngine;

namespace Template
{
    /// <summary>
    /// Lets other code overwrite the saved position that RepostionObject returns the object to.
    /// </summary>
    public class RepositionResetController : MonoBehaviour
    {
        [Tooltip("The RepostionObject component to control. Auto-fills from this GameObject if left empty.")]
        public RepostionObject target;

        private FieldInfo initPositionField;

        private void Awake()
        {
            if (target == null)
                target = GetComponent<RepostionObject>();

            // Reflection lookup of the private field "initPostion". This is null if no such field
            // exists, and that null makes ResetToCurrentPosition do nothing.
            initPositionField = typeof(RepostionObject).GetField("initPostion", BindingFlags.NonPublic | BindingFlags.Instance);
        }

        /// <summary>
        /// Resets the reposition system's saved position to the object's current position.
        /// Use this when the object's current position has been updated manually
        /// and you don't want it to snap back on reset.
        /// </summary>
        public void ResetToCurrentPosition()
        {
            if (target == null || initPositionField == null) return;
            target.SetInitPostion(target.transform);
        }

        /// <summary>
        /// Overrides the reposition system's saved position to an explicit Vector3.
        /// </summary>
        public void ResetToPosition(Vector3 position)
        {
            if (target == null) return;
            target.SetInitPostion(position);
        }
        public void HardReset(Vector3 position)
        {
            if (target == null) return;

            // The move and the saved-position write both happen while ActiveRepostion is false. It
            // is switched back on only after both are done.
            target.ActiveRepostion = false;
            target.transform.position = position;
            target.SetInitPostion(position);
            target.ActiveRepostion = true;
        }
    }
}
