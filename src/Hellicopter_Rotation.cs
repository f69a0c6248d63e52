/*
 * Spins the object about Y by rotate degrees each frame.
 */
using UnityEngine;

public class Hellicopter_Rotation : MonoBehaviour {
	
	public float rotate;
	
	void Start () 
	{

	}
	
	void Update () 
	{
		
		
		transform.Rotate(0,rotate,0);
		
		
	}
	
	
}
