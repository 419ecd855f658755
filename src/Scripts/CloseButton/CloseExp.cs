/*
 * Makes the attached Button return to the Menu scene. The click starts a coroutine that requests
 * the Menu load and then sends experiment data when an ExpirmentDataManager exists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


namespace Template
{
    public class CloseExp : MonoBehaviour
    {

        private Button button;


        private void Awake()
        {
            button = GetComponent<Button>();
        }


        void Start()
        {
            button.onClick.AddListener(()=> StartCoroutine(ClickButton()));
        }


        IEnumerator ClickButton() 
        {


            // LoadScene completes on a later frame, so the data send below still runs before this
            // scene is replaced.
            SceneManager.LoadScene("Menu");


            if (ExpirmentDataManager.instance)
                ExpirmentDataManager.instance.SendDataToBackEnd();

            yield return new WaitForSeconds(0.5f);


        }
    }
}
