using UnityEngine;

namespace Quiz
{
    /// <summary>
    /// The name of the column a card belongs in.
    /// </summary>
    public class DraggedCardData : MonoBehaviour
    {
        public string correctColName;
    }
}
