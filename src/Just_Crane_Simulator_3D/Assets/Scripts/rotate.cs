using UnityEngine;

public class rotate : MonoBehaviour
{
    public float speed = 100.0f;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Frame-rate independent: speed is degrees per second about local X, so 100 gives 100
        // degrees each second.
        transform.Rotate(speed * Time.deltaTime, 0, 0);
    }
}
