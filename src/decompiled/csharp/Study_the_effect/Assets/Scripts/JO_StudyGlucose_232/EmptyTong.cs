/*
 * Receives a filled tong on the paper. It hides the tong piece, shows the paper piece matching the
 * tong's current pipe index, tints the paper over 20 seconds and marks the tong empty. Step 6
 * completes when the number of emptyings equals paperPieces.Length.
 */
using DG.Tweening;
using Template;
using UnityEngine;

namespace JO_StudyGlucose_232;

public class EmptyTong : MonoBehaviour
{
    public Tong tong;

    public GameObject tongPiece;

    public GameObject paper;

    public Color color;

    public FillingSolotion tongFill;

    public GameObject[] paperPieces;

    private int index;

    private int count;

    public void EmptyTongOnPaper()
    {
        index = tong.currentIndex;
        tongFill.Increase(15f);
        tongPiece.SetActive(value: false);
        paperPieces[index].SetActive(value: true);
        paper.GetComponent<Renderer>().material.DOColor(color, 20f);
        tong.isFill = false;
        count++;
        GoNext();
    }

    private void GoNext()
    {
        if (count == paperPieces.Length)
        {
            StepsOrderTemplate.instance.SetStepCompleted(6);
        }
    }
}
