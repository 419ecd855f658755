/*
 * Waits until two specific rods have both entered this trigger, then fires a UnityEvent once. If a
 * renderer is assigned, it also tweens that renderer's material to a colour and back to the new
 * material's colour. Each rod's flag makes it count only once.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.Events;



public class RodHolderCheck : MonoBehaviour
{
    public GameObject rod1;               
    public GameObject rod2;  
    public bool rod1Done = false;
    public bool rod2Done = false; 
    [Header("optinal")]
    public MeshRenderer meshRenderer;
    public Material newMaterial;
    public Color newColor;
    public float durationChange;
    public UnityEvent unityEvent;
    private int counter = 0;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject == rod1 && !rod1Done)
            {
            counter++;
            rod1Done = true;
        }

        if (other.gameObject == rod2 && !rod2Done)
            {
            counter++;
            rod2Done = true;
        }

        // The counter is bumped to 3 here so that later trigger entries no longer match 2, and the
        // event and tween fire only once.
        if (counter == 2)
        {
            counter++;
            unityEvent.Invoke();
            // The second tween starts in OnComplete, so the colour change and the return take
            // durationChange seconds each.
            if(meshRenderer)
            meshRenderer.material.DOColor(newColor, durationChange).OnComplete(() => meshRenderer.material.DOColor(newMaterial.color, durationChange));

        }
    }

    
}
