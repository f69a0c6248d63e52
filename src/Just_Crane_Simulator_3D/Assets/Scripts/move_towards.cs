/*
 * Moves this object toward the truck picked by "truckNo" at speed units per second. With any other
 * index, target keeps its inspector value.
 */
using UnityEngine;

public class move_towards : MonoBehaviour {
    public Transform[] cars;

    public Transform target;
    public float speed;
    private int id;
    // Use this for initialization
    void Start () {
        id = PlayerPrefs.GetInt("truckNo");
        if (id==0)
        {
            target = cars[0];
        }
        if (id==1)
        {
            target = cars[1];
        }
        if (id==2)
        {
            target = cars[2];
        }
	}
	
	// Update is called once per frame
	void Update () {

        // Speed 10 at 60 fps moves about 0.17 per frame, and MoveTowards stops exactly at the
        // target.
        float step=speed*Time.deltaTime;
        Debug.Log(step);
        transform.position = Vector3.MoveTowards(transform.position, target.position, step);
    }
}
