using UnityEngine;

public class helliCopter_Rotation2 : MonoBehaviour
{
	public float rotate;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
		// Turns by rotate degrees about local X every frame, not per second, so the spin rate
		// follows the frame rate.
		transform.Rotate (rotate, 0, 0);

	}
}
