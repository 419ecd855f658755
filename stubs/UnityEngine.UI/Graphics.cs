// Stand-in for Unity UI's graphics (UnityEngine.UI.Graphic, Image, RawImage, Text) and the canvas parts in
// UnityEngine (Canvas, CanvasGroup, RectTransformUtility). Not Unity: nothing is drawn; each keeps its state
// (colour, sprite, fill, text, alpha) for the scripts, the start and the tests to read.
namespace UnityEngine.UI
{
    /// <summary>Base of the UI graphics: a colour and a material, plain state.</summary>
    public abstract class Graphic : MonoBehaviour
    {
        [SerializeField] protected Color m_Color = Color.white;
        [SerializeField] protected Material m_Material;
        public virtual Color color { get => m_Color; set => m_Color = value; }
        public virtual Material material { get => m_Material; set => m_Material = value; }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }

    public class Image : MaskableGraphic
    {
        [SerializeField] Sprite m_Sprite;
        [SerializeField] float m_FillAmount = 1f;
        public Sprite sprite { get => m_Sprite; set => m_Sprite = value; }
        /// <summary>How much of the image is shown, clamped to 0..1 as in Unity.</summary>
        public float fillAmount { get => m_FillAmount; set => m_FillAmount = Mathf.Clamp01(value); }
    }

    public class RawImage : MaskableGraphic
    {
    }

    public class Text : MaskableGraphic
    {
        [SerializeField] string m_Text = "";
        [SerializeField] Font m_Font;
        [SerializeField] int m_FontSize = 14;
        [SerializeField] FontStyle m_FontStyle;
        [SerializeField] float m_LineSpacing = 1f;
        public virtual string text { get => m_Text; set => m_Text = value ?? ""; }
        public Font font { get => m_Font; set => m_Font = value; }
        public int fontSize { get => m_FontSize; set => m_FontSize = value; }
        public FontStyle fontStyle { get => m_FontStyle; set => m_FontStyle = value; }
        public float lineSpacing { get => m_LineSpacing; set => m_LineSpacing = value; }
    }
}

namespace UnityEngine
{
    /// <summary>The root of a UI; nothing is laid out or drawn.</summary>
    public sealed class Canvas : Behaviour
    {
        public static void ForceUpdateCanvases() { }
    }

    /// <summary>Alpha and blocksRaycasts for a group of UI elements; a group that does not block raycasts is
    /// passed over by the stand-in's pointer delivery when it looks for the drop target (StandIn.Host.Drag).</summary>
    public sealed class CanvasGroup : Behaviour
    {
        [SerializeField] float m_Alpha = 1f;
        public float alpha { get => m_Alpha; set => m_Alpha = Mathf.Clamp01(value); }
        public bool blocksRaycasts { get; set; } = true;
    }

    public static class RectTransformUtility
    {
        /// <summary>The screen point in the rectangle's local space: through the camera's ray onto the rectangle's
        /// plane, or straight onto it when there is no camera (an overlay canvas).</summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            if (rect == null) return false;
            Vector3 world = screenPoint;
            if (cam != null)
            {
                Ray ray = cam.ScreenPointToRay(screenPoint);
                Vector3 normal = rect.rotation * Vector3.forward;
                float denom = Vector3.Dot(ray.direction, normal);
                if (Mathf.Abs(denom) < 1E-6f) return false;
                float d = Vector3.Dot(rect.position - ray.origin, normal) / denom;
                if (d < 0f) return false;
                world = ray.GetPoint(d);
            }
            localPoint = rect.InverseTransformPoint(world);
            return true;
        }
    }
}
