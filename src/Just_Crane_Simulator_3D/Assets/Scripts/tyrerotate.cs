using UnityEngine;

public class tyrerotate : MonoBehaviour
{
    public float speed;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        {
            // speed is in degrees per frame about X, not per second, so the wheel spin follows the
            // frame rate.
            transform.Rotate(speed, 0, 0);
        }
    }
}
