/*
 * Holds a flag that FixEgg sets to true and nothing here clears.
 */
using UnityEngine;

public class EggPepsinFixed : MonoBehaviour
{
   private bool fixEggs=false;
    public bool FixEggs
    {
        get { return fixEggs; }
        set { fixEggs = value; }
    }


    public void FixEgg()
    {
        FixEggs = true;
    }
}
