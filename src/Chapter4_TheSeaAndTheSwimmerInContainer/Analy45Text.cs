/*
 * Each time it is enabled, builds its own text from text1's current text placed between two fixed
 * pieces. For example, "a=" and "b" around "5" give "a=5 * b". text2add needs at least two
 * entries.
 */
using TMPro;
using UnityEngine;

namespace Net2
{
    public class Analy45Text : MonoBehaviour
    {
        [SerializeField]
        private TMP_Text text1;
        [SerializeField]
        private string[] text2add;
        private TMP_Text text2;
        private void Awake()
        {
            text2 = GetComponent<TMP_Text>();
        }
        private void OnEnable()
        {
            text2.text = text2add[0] + text1.text + " * " + text2add[1];
        }

    }
}
