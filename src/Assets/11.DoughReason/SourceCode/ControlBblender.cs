/*
 * On every slider change, sets blend shape index 3 of the skinned mesh to weight 50. The slider's
 * value is not read.
 */
using UnityEngine;
using UnityEngine.UI;


public class ControlBblender : MonoBehaviour
{
    public Slider slider;
    public float headShape_slider;
    public SkinnedMeshRenderer skinnedMeshRenderer;

    public GameObject render;

    private void Awake()
    {
        slider.onValueChanged.AddListener((v) => { ValueChangeCheck(); });
    }
    public void ValueChangeCheck()
    {
        Debug.Log("changed");
      skinnedMeshRenderer.SetBlendShapeWeight(3, 50.0f);
    }
}
