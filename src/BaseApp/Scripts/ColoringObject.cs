/*
 * ColorNow starts a coroutine that waits 2 seconds, activates coloringObject and tweens its
 * material colour to color over 5 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace DetectingOfProtein
{
    public class ColoringObject : MonoBehaviour
    {
        public GameObject coloringObject;
        public Color color;
        
        public void ColorNow()
        {
            StartCoroutine(Coloring());
        }

        //change color obj in spacemaial
        IEnumerator Coloring()
        {
            yield return new WaitForSeconds(2f);
            coloringObject.SetActive(true);
            coloringObject.GetComponent<Renderer>().material.DOColor(color, 5f);
        }

    }
}
