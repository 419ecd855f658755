/*
 * Holds a flag that FixPipsFun sets to true; ManagePipes reads it to count fixed pipes.
 */
using UnityEngine;

public class PipesFixed : MonoBehaviour
{
    
    private bool fixPips=false;
    public bool FixPipss
    {
        get { return fixPips; }
        set { fixPips = value; }
    }

    public void FixPipsFun()
    {
        FixPipss = true;
    }
}
