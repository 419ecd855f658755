using UnityEngine;

// The experiment menu of the sign-in scene: it holds the language the menu is shown in,
// which the exit and logout popups read to word their texts.
public class ExperimentMenu : MonoBehaviour
{
    public bool isArabic = true;
}
