using UnityEngine;

public class Forever : MonoBehaviour {

	public static Forever newf ;
	void Awake()
	{
		if (newf)
		{
			Destroy(gameObject);
		}
		else

		{
			newf = this;
			DontDestroyOnLoad(transform.gameObject);
		}

	}
	void Start () {
		
	}
	
	void Update () {
		
	}
}
