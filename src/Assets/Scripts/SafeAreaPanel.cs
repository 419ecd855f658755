/*
 * Sets this RectTransform's anchors from the safe area in Awake, and again on each
 * SafeAreaDetection change, unsubscribing in OnDestroy.
 */
using UnityEngine;

public class SafeAreaPanel : MonoBehaviour {

    private RectTransform rectTransform;

    private void Awake()
    {
        rectTransform = GetComponent<RectTransform>();
        RefreshPanel(Screen.safeArea);

        SafeAreaDetection.OnSafeAreaChanged += RefreshPanel;
    }

    private void OnDestroy()
    {
        SafeAreaDetection.OnSafeAreaChanged -= RefreshPanel;
    }

    private void RefreshPanel(Rect safeArea)
    {
        Vector2 anchorMin = safeArea.position;
        Vector2 anchorMax = safeArea.position + safeArea.size;
        // Only the left and top insets apply, so only anchorMin.x and anchorMax.y go from pixels
        // to 0..1, e.g. x 44 on width 880 gives 0.05.
        anchorMax.x = 1;
        anchorMin.y = 0;

        anchorMin.x /= Screen.width;
        anchorMax.y /= Screen.height;

        rectTransform.anchorMin = anchorMin;
        rectTransform.anchorMax = anchorMax;
    }

}
