using UnityEngine;

namespace Template
{
    // Changes the colour of an object's material over a few seconds: to the next colour of its list,
    // or to the colour at an index.
    public class ChangeColorObject : MonoBehaviour
    {
        public Renderer objectRenderer;
        public Color[] colors;
        public float duration = 2f;

        private int nextIndex;
        private Color fromColor;
        private Color toColor;
        private float elapsed;
        private bool isChanging;

        void Awake()
        {
            if (!objectRenderer)
            {
                objectRenderer = GetComponent<Renderer>();
            }
        }

        public void ChangeColor()
        {
            if (nextIndex < colors.Length)
            {
                ChangeColor(nextIndex);
            }
        }

        public void ChangeColor(int index)
        {
            fromColor = objectRenderer.material.color;
            toColor = colors[index];
            elapsed = 0f;
            isChanging = true;
            nextIndex = index + 1;
        }

        void Update()
        {
            if (!isChanging)
                return;
            elapsed += Time.deltaTime;
            if (elapsed >= duration)
            {
                objectRenderer.material.color = toColor;
                isChanging = false;
                return;
            }
            objectRenderer.material.color = Color.Lerp(fromColor, toColor, elapsed / duration);
        }
    }
}

// Watch_collenchyma_cells' Effect.cs takes ChangeColorObject through "using Rules;" beside "using Template;":
// the namespace is declared here so that its using stands.
namespace Rules
{
}
