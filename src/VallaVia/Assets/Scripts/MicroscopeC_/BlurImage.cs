using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Blurs the picture seen through the microscope: a slide just put on the stage is out of focus,
/// and the picture gets sharp as the stage is raised or lowered to the focus height.
/// </summary>
public class BlurImage : MonoBehaviour
{
    const string blurProperty = "_Size";

    /// <summary>
    /// The picture on the microscope screen
    /// </summary>
    public Image image;
    /// <summary>
    /// The same picture on the other language's screen
    /// </summary>
    public Image image1;
    /// <summary>
    /// The stage the focus knob moves, and its local height where the picture is sharp
    /// </summary>
    public Transform stage;
    public float focusHeight;
    public float blurPerUnit = 10f;
    public float maxBlur = 1f;
    public float blurValue;

    public bool IsOpen { get; set; }

    private void Update()
    {
        if (!IsOpen || stage == null)
        {
            return;
        }
        blurValue = Mathf.Clamp(Mathf.Abs(stage.localPosition.y - focusHeight) * blurPerUnit, 0f, maxBlur);
        SetBlur(image);
        SetBlur(image1);
    }

    public void Blur()
    {
        IsOpen = true;
        blurValue = maxBlur;
        SetBlur(image);
    }

    public void SetBlurValue(float value)
    {
        maxBlur = value;
        blurValue = value;
        SetBlur(image);
    }

    public void SetBlurValue1()
    {
        SetBlur(image1);
    }

    void SetBlur(Image img)
    {
        if (img && img.material)
        {
            img.material.SetFloat(blurProperty, blurValue);
        }
    }
}
