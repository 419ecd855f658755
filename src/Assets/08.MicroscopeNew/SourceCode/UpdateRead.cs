/*
 * When an object with the configured name enters this trigger, the text shows newRead with four
 * decimals, so 1.23456 becomes "1.2346".
 */
using UnityEngine;
using TMPro;

public class UpdateRead : MonoBehaviour
{
    [SerializeField] TMP_Text read;
    [SerializeField] string trigName;

    [HideInInspector] public float newRead;
    private void OnTriggerEnter(Collider other)
    {
        if (!other.name.Equals(trigName))
            return;

        read.text = newRead.ToString("0.0000");
    }
}
