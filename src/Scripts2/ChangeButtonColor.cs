using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ChangeButtonColor : MonoBehaviour
{
    private Button button;

    private Image currentImage;

    public Color color;
    // Start is called before the first frame update
    void Start()
    {
        currentImage = GetComponent<Image>();
        button = GetComponent<Button>();
        button.onClick.AddListener(ChangeColor);
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// The button is disabled first so further clicks cannot restart the 2 second color tween.
    /// </summary>
    void ChangeColor()
    {
        button.interactable = false;

        currentImage.DOColor(color, 2);

    }
}
