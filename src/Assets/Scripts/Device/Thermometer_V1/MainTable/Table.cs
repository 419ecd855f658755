using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
namespace MainTable
{
    /// <summary>
    /// this Class FOR THE GENERATING of the table ,just open the thermometer and press buildtable
    /// </summary>
    public class Table : MonoBehaviour
    {
        #region Dev Variables 

        [Header("Dev Variables")]
        /// <summary>
        /// This Variable represent the title of table 
        /// </summary>
        [SerializeField]
        string title;

        /// <summary>
        /// This variable represents the font size of the inside text of the table
        /// ويمثل هذا اللمتغير حجم الخط للنص في داخل الجدول 
        /// </summary>
        [SerializeField]
        int fontSize;

        /// <summary>
        /// This variable represents the font size of the inside header text of the table
        /// ويمثل هذا اللمتغير حجم الخط لنص العنوان في داخل الجدول 
        /// </summary>
        [SerializeField]
        int headerSize;

        /// <summary>
        /// this variable represents the headers of each column in the Table
        /// ويمثل هذا المتغير رٶوس كل عامود في الجدول 
        /// </summary>
        public string[] headers;
        #endregion
        #region Graph Variables
        [Header("Graph Variables")]

        /// <summary>
        /// this variable represents the Xth column of the tables that will draw 
        /// ويمثل هذا المتغير العامود ذو التسلسل "س" من الجدول الذي سيتم رسمة 
        /// </summary>
        [SerializeField]
        int xColumn;
        /// <summary>
        /// this variable represents the Yth column of the tables that will draw 
        /// ويمثل هذا المتغير العامود ذو التسلسل "ص" من الجدول الذي سيتم رسمة 
        /// </summary>
        [SerializeField]
        int yColumn;
        /// <summary>
        /// this variable represents a Graph 
        /// ويمثل هذا المتغير الرسم البياني 
        /// </summary>
        [SerializeField]
        MainGraph.Graph graph;
        #endregion
        #region Prefab Refences 
        [SerializeField]
        [Header("Prefab References")]
        /// <summary>
        /// this variable represents a Column prefab 
        /// ويمثل هذا المتغير ابريفاب عامود في الجدول
        /// </summary>
        GameObject columnPrefab;

        /// <summary>
        /// this variable represents an input field prefab 
        /// ويمثل هذا المتغير ابريفاب مربع الإدخال 
        /// </summary>
        [SerializeField]
        GameObject InputFieldPrefab;
        /// <summary>
        /// this variable represents a drop down prefab 
        /// ويمثل هذا المتغير ابريفاب قائمة الخيارات
        /// </summary>
        [SerializeField]
        GameObject dropDownPrefab;
        /// <summary>
        /// this variable represents a text prefab 
        /// ويمثل هذا المتغير ابريفاب البند
        /// </summary>
        [SerializeField]
        GameObject textPrefab;
        /// <summary>
        /// this variable represents a header text prefab 
        /// ويمثل هذا المتغير ابريفاب العنوان
        /// </summary>
        [SerializeField]
        GameObject headerText;
        /// <summary>
        /// this variable represents a refence to an panel
        /// ويمثل هذا المتغير مرجع الى اللوحة
        /// </summary>
        [SerializeField]
        Transform panel;
        /// <summary>
        /// this variable represents a refence to the header section 
        /// ويمثل هذا المتغير مرجع الى شريط العناوين
        /// </summary>
        [SerializeField]
        Transform header;
        /// <summary>
        /// this variable represents the title text 
        /// ويمثل هذا المتغير نص العنوان 
        /// </summary>
        [SerializeField]
        TMP_Text titleText;
        #endregion
        #region Hidden Variables
        [HideInInspector]
        /// <summary>
        /// vector represents the number of rows and columns
        /// </summary>
        public Vector2 RowsAndCols;
        #endregion

        #region Private Variables
        /// <summary>
        /// this variable represents the current level of the build table
        /// </summary>
        cellType[,] allCells;
        /// <summary>
        /// this variable represents the the minimum width and height of a cell 
        /// </summary>
        Vector2 minWH;


        #endregion

        #region Build Grap and Table Functions
        [ContextMenu("BuildTableWorld")]
        /// <summary>
        /// the void function that will build the table
        /// </summary>
        void BuildTable()
        {
            titleText.text=title;
            DetroyOldTable();
            allCells = GetComponent<Levels>().allLevels[0].board;
            for (int c = 0; c < allCells.GetLength(0); c++)
            {
                TMP_Text x = Instantiate(headerText, header).GetComponent<TMP_Text>();
                x.text = headers[c];
                x.fontSize = headerSize;
                Transform col = Instantiate(columnPrefab, panel).transform;

                for (int r = 0; r < allCells.GetLength(1); r++)
                {
                    if (allCells[c, r] == cellType.DropDown)
                    {
                        CreatCell(col, dropDownPrefab);
                    }
                    else if (allCells[c, r] == cellType.InputField)
                    {
                        CreatCell(col, InputFieldPrefab);
                    }
                    else
                    {
                        CreatCell(col, textPrefab);
                    }
                }
            }
        }
        void CreatCell(Transform col, GameObject preFab)
        {
            minWH = GetMinWH();
            GameObject go = Instantiate(preFab, col);
            go.GetComponent<LayoutElement>().minWidth = minWH.x;
            go.GetComponent<LayoutElement>().minHeight = minWH.y;
            foreach (TMP_Text item in go.GetComponentsInChildren<TMP_Text>())
            {
                item.fontSize = fontSize;
            }
        }
        Vector2 GetMinWH()
        {
            return
                new Vector2(
                    panel.GetComponent<RectTransform>().rect.width / allCells.GetLength(0) * 100,
                    panel.GetComponent<RectTransform>().rect.height / allCells.GetLength(1) * 100
                    );
        }
        void DetroyOldTable()
        {
            for (int i = header.childCount - 1; i >=0; i--)
            {
                DestroyImmediate(header.GetChild(i).gameObject);
            }
            for (int i = panel.childCount - 1; i >=0; i--)
            {
                DestroyImmediate(panel.GetChild(i).gameObject);
            }
        }
        [ContextMenu("Dxy")]
        /// <summary>
        /// this is a test function to add the points on the graph using the selected columns
        /// </summary>
        public void DrawXY()
        {
            List<Vector2> points = new List<Vector2>();
            for (int i = 0; i < RowsAndCols.x; i++)
            {
                points.Add(new Vector2(
                    float.Parse(panel.GetChild(xColumn).GetChild(i).GetComponentInChildren<TMP_InputField>().text),
                    float.Parse(panel.GetChild(yColumn).GetChild(i).GetComponentInChildren<TMP_InputField>().text)
                    ));
            }
            graph.DrawTable(points.ToArray());
        }


        #endregion
    }
}
