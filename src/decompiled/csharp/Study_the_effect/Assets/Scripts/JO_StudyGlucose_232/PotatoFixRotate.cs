/*
 * When FixObject reports this piece fixed during step 4, it turns off the potato's drag rotation
 * and clamping and rotates it over 5 seconds. It then marks the piece added and asks
 * PotattoManager whether all pieces are in. After 0.7 seconds it raises the pipe's first blend
 * shape weight by increaseValue.
 */
using System.Collections;
using DG.Tweening;
using Template;
using UnityEngine;
using UnityEngine.Events;

namespace JO_StudyGlucose_232;

public class PotatoFixRotate : MonoBehaviour
{
    public GameObject potato;

    public float increaseValue = 5f;

    public SkinnedMeshRenderer pipeFill;

    private Vector3 rotateValue = new Vector3(75f, 90f, 0f);

    public bool isAdded;

    private FixObject fixObject;

    private float currentfill;

    private void Awake()
    {
        fixObject = GetComponent<FixObject>();
        fixObject.objectFixedEvent.AddListener(RotatePotatoPiece);
    }

    public void RotatePotatoPiece()
    {
        if (ListInstructionsManager.instance.currentIndex == 4)
        {
            potato.GetComponent<RotateWhenDrag>().enabled = false;
            potato.GetComponent<ClampDragObjects>().enabled = false;
            potato.transform.DORotate(rotateValue, 5f, RotateMode.Fast);
            StartCoroutine(IncreaseAfter());
            isAdded = true;
            // isAdded must be set before this call, because AllhavePottato counts that flag.
            PotattoManager.instance.AllhavePottato();
        }
    }

    /// <summary>
    /// Runs the same rotation from the inspector's context menu, and it still requires step 4.
    /// </summary>
    [ContextMenu("Test Rotate")]
    public void RotateTest()
    {
        RotatePotatoPiece();
    }

    private IEnumerator IncreaseAfter()
    {
        if (ListInstructionsManager.instance.currentIndex == 4)
        {
            yield return new WaitForSeconds(0.7f);
            currentfill = pipeFill.GetBlendShapeWeight(0);
            currentfill += increaseValue;
            pipeFill.SetBlendShapeWeight(0, currentfill);
        }
    }
}
