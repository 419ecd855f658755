using System.Collections.Generic;
using UnityEngine;

namespace FreeFall
{
    // The graphs of 2h against t^2 (one for the cork balls, one for the metal balls): each draws the table's points.
    public class GraphManager : MonoBehaviour
    {
        public static GraphManager instance;
        [SerializeField] private LineRenderer[] graphs;
        [SerializeField] private Vector2 scale = Vector2.one;

        private void Awake()
        {
            instance = this;
        }

        public void SetValues(List<Vector2> values, int graphIndex)
        {
            LineRenderer graph = graphs[graphIndex];
            graph.positionCount = values.Count;
            for (int i = 0; i < values.Count; i++)
            {
                graph.SetPosition(i, new Vector3(values[i].x * scale.x, values[i].y * scale.y, 0));
            }
        }
    }
}
