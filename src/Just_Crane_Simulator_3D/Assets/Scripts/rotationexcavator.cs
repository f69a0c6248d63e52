using UnityEngine;

public class rotationexcavator : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Turns 18 degrees per second about Y, which is one full turn every 20 seconds.
        transform.Rotate(0, 18 * Time.deltaTime, 0);
    }
}
