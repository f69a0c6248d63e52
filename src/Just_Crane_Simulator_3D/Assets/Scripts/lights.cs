/*
 * Toggles light on each OnPress. i is 0 while off and 1 while on, and OnPress only sets a flag, so
 * the switch happens in the next Update.
 */
using UnityEngine;

public class lights : MonoBehaviour
{
    public int i;
    public GameObject light;
    bool switchOn, switchOff;

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (switchOn == true)
        {
            light.SetActive(true);
            i++;
            switchOn = false;
        }
        if (switchOff == true)
        {
            light.SetActive(false);
            if (i == 1)
            {
                i = 0;
            }
            switchOff = false;
        }
    }

    public void OnPress()
    {
        if (i == 0)
        {
            switchOn = true;
        }
        if (i == 1)
        {
            switchOff = true;
        }

    }
}
