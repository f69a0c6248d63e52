/*
 * Keeps one object alive across scene loads; later copies destroy themselves in Awake.
 */
using UnityEngine;

public class Forever : MonoBehaviour {

	public static Forever instance ;
	void Awake()
	{
		if (instance)
		{
			Destroy(gameObject);
		}
		else

		{
			instance = this;
			DontDestroyOnLoad(transform.gameObject);
		}

	}
	void Start () {
		
	}
	
	void Update () {
		
	}
}
