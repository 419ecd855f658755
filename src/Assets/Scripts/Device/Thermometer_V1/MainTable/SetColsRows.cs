/*
 * Editor menu action that sizes Table headers to cols and sets the static counts used by newly
 * created levels.
 */
using UnityEngine;
namespace MainTable
{
    public class SetColsRows : MonoBehaviour
    {
        [SerializeField] int rows, cols;

        [ContextMenu("SetRowsCols")]
        void SetRowsCols()
        {
            GetComponent<Table>().headers = new string[cols];
            Levels.irows=rows; 
            Levels.icols = cols;
        }
    }
}
