/*
 * Marker for one plotted value. Hovering shows its Cordinate in the label and leaving clears it.
 * Clicking while the parent Graph is in Erase mode removes the point from Graph.points by Id,
 * destroys it and refits the line.
 */
using TMPro;
using UnityEngine;

namespace MainGraph
{
    public class Point : MonoBehaviour
    {
        [SerializeField]
        private TMP_Text text;
        private Graph graph;
        public int Id { get; set; }
        public Vector2 Cordinate { get; set; }
        private void Start()
        {
            // The owning Graph is looked up once; clicks depend on this parent relationship.
            graph = GetComponentInParent<Graph>();
        }
        private void OnMouseExit()
        {
            text.text = "";
        }
        private void OnMouseEnter()
        {
            text.text = Cordinate.ToString();
        }

        void OnMouseDown()
        {
            if (graph.currentMode == cMode.Erase)
            {
                graph.points.Remove(graph.points.Find(x => x.Id == this.Id));
                Destroy(this.gameObject);
                graph.DrawBestLine();
            }
        }
        public float CompareTo(Point obj)
        {
            return Cordinate.x - obj.Cordinate.x;
        }
    }
}
