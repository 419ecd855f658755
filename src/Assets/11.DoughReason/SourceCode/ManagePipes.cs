using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using Template;



/// <summary>
/// Opens the incubator once every pipe reports fixed. It shows the two time buttons and rotates the
/// door. Either button then hides both buttons, turns the door further, shrinks the egg object to
/// zero and shows the zoom object. PipesFixedfun is meant to be called again after each pipe
/// change.
/// </summary>
public class ManagePipes : MonoBehaviour
{
    public PipesFixed[] Pipes;
    public int timeToChange = 0;
    private bool isPlayed = false;
    private bool isDone = false;

    public Button timeButton;
    public Button timeButtonEN;
    public GameObject incubatordoor;

    public GameObject Aregg;

    public GameObject Zoomin;
    void Start()
    {
        timeButton.onClick.AddListener(ButtonEvent);

        timeButtonEN.onClick.AddListener(ButtonEvent);
    }

    public void PipesFixedfun()
    {
        
        int pipecount = 0;

        // The count is rebuilt from scratch on each call. The all-fixed test can only pass on the
        // final pass of the loop.
        for (int i = 0; i < Pipes.Length; i++)
        {
            if (Pipes[i].FixPipss == true)
            {
                pipecount +=1;
                Debug.Log(Pipes[i].FixPipss.ToString() + pipecount.ToString());
            }

            // isDone stops the buttons and door tween from repeating on later calls.
            if (pipecount == Pipes.Length && !isDone)
            {
      
     
                timeButton.gameObject.SetActive(true);
                timeButtonEN.gameObject.SetActive(true);

                // The door's Y angle comes from this manager's transform, not from the door.
                incubatordoor.transform.DORotate(new Vector3(-90, transform.eulerAngles.y, 0), 1f);
                isDone = true;
            }
        }
    }
    public void ButtonEvent()
    {
        timeButton.gameObject.SetActive(false);
        timeButtonEN.gameObject.SetActive(false);

        // The door keeps the same X and Y targets as on opening and turns to -90 on Z.
        incubatordoor.transform.DORotate(new Vector3(-90, transform.eulerAngles.y, -90), 1f);
        Aregg.transform.DOScale(Vector3.zero, 1f);

        Zoomin.SetActive(true);
    }
}
