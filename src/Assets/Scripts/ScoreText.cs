/*
 * Mirrors the experiment's total points into the TextMeshPro label on the same GameObject,
 * rewriting the text only when the value differs from the last one shown.
 */
using TMPro;
using UnityEngine;

namespace Template
{
    public class ScoreText : MonoBehaviour
    {
        private TextMeshProUGUI scoreText;
        /// <summary>
        /// Starts at 0, so a total of 0 leaves the label's authored text in place until the points
        /// first change.
        /// </summary>
        private int currentPoint;

        private void Start()
        {
            scoreText = GetComponent<TextMeshProUGUI>();
        }

        private void Update()
        {
            if (currentPoint != ExpirmentDataManager.instance.TotalPoints)
            {
                currentPoint = ExpirmentDataManager.instance.TotalPoints;
                scoreText.text = "" + currentPoint;
            }

        }
    }
}
