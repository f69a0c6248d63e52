using UnityEngine;

public class lights : MonoBehaviour
{
    public int i;
    public GameObject light;
    bool p, q;

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (p == true)
        {
            light.SetActive(true);
            i++;
            p = false;
        }
        if (q == true)
        {
            light.SetActive(false);
            if (i == 1)
            {
                i = 0;
            }
            q = false;
        }
    }

    public void OnPress()
    {
        if (i == 0)
        {
            p = true;
        }
        if (i == 1)
        {
            q = true;
        }

    }
}
