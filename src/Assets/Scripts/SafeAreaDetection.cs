/*
 * Polls Screen.safeArea each frame and raises OnSafeAreaChanged only when it differs from the last
 * value, which is first taken in Awake.
 */
using UnityEngine;

public class SafeAreaDetection : MonoBehaviour
{
    private Rect _safeArea;

    public delegate void SafeAreaChanged(Rect safeArea);
    /// <summary>
    /// A static event, so panels subscribe without needing a reference to the detector.
    /// </summary>
    public static event SafeAreaChanged OnSafeAreaChanged;

    private void Awake()
    {
        _safeArea = UnityEngine.Screen.safeArea;
    }

    // Update is called once per frame
    void Update()
    {
        if (_safeArea != UnityEngine.Screen.safeArea)
        {
            _safeArea = UnityEngine.Screen.safeArea;
            OnSafeAreaChanged?.Invoke(_safeArea);

        }

    }
}
