using DG.Tweening;
using UnityEngine;

public class RotateIncubator : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void DorotateIncubator()
    {
        // Keeps the current X and Y and tweens Z to -40 over one second.
        transform.DORotate(new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, -40), 1f);

    }
}
