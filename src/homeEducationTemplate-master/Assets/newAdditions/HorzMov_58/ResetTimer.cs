/*
 * Clicking this object resets the ToolsManager timer and plays the AudioSource on the same object,
 * which is cached in Awake.
 */
using UnityEngine;

namespace HorzMov_58
{
    public class ResetTimer : MonoBehaviour
    {

        AudioSource audioSource;


        private void Awake()
        {
            audioSource = GetComponent<AudioSource>();
        }
        
        private void OnMouseDown()
        {
          
            ToolsManager.instance.ResetTimer();
            audioSource.Play();

        }



    }
}
