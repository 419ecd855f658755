/*
 * Keeps a 0 to 99 counter in the TextMeshProUGUI label on the same GameObject. Add and minus
 * reread the label, step it by one, clamp it and write it back, then ask TableDataManager to
 * recheck all values.
 */
using TMPro;
using UnityEngine;

namespace CellDivision
{
public class CellValue : MonoBehaviour
{
    TextMeshProUGUI valueText;
    [HideInInspector]
    public int value;
    [HideInInspector]
    public bool isZero;
    
    // Start is called before the first frame update
    void Start()
    {
        valueText = GetComponent<TextMeshProUGUI>();
        isZero = true;
    }
    public void Add()
    {

            // The label text is the only source of the value, so it must hold an integer, and
            // Start must already have fetched valueText.
            value = int.Parse(valueText.text);
            value++;
            if (value > 99)
            {
                value = 99;
            }
            isZero = false;


        valueText.text = value.ToString() ;
        TableDataManager.instance.CheckForValues();
    }
    public void minus()
    {
            value = int.Parse(valueText.text);
            value--;
            // Stepping down from 1 also marks isZero, and a later Add clears it again.
            if (value <= 0)
            {
                value = 0;
                isZero = true;
            }
        
        valueText.text = value.ToString() ;
        TableDataManager.instance.CheckForValues();
    }
    

}
}
