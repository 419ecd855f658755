/*
 * Holds table layouts as grids of cellType, sized from static row and column counts that
 * SetColsRows sets, and the BuildTable menu item replaces allLevels with a single fresh level.
 */
using TMPro;
using UnityEngine;
namespace MainTable
{
    /// <summary>
    /// This classs FOR THE TABLES categpories.
    /// </summary>
    public class Levels : MonoBehaviour
    {
        [ContextMenu("BuildTable")]
        void BuildTable()
        {
            instance = this;
           allLevels= new level[1];
        }

        [System.Serializable]
        public class level
        {
            [HideInInspector]
            public int rows = Levels.irows;
            [HideInInspector]
            public int column = Levels.icols;
            /// <summary>
            /// Indexed [column, row], and the grid size is fixed when the level is created.
            /// </summary>
            public cellType[,] board = new cellType[Levels.icols, Levels.irows];
        }
        public static int irows = 8;
        public static int icols = 6;
        public static Levels instance =new Levels();

        public level[] allLevels=new level[1];
    }

}
