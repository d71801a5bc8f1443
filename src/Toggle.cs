/*
 * Each press of X swaps which of ch and chr is active. After a press, onoff true means ch is
 * active and chr inactive. Nothing changes before the first press.
 */
using UnityEngine;

public class Toggle : MonoBehaviour
{
    public GameObject ch;
    public GameObject chr;
    public bool onoff;
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.X)) {
            if(onoff== false)
            {
                ch.SetActive(true);
                chr.SetActive(false);
                onoff = true;
            }
            else
            {
                ch.SetActive(false);
                chr.SetActive(true);
                onoff = false;
            }
        }
        
    }
}
