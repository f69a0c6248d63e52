/*
 * Shows the levels sprite for scene index minus two; Dell destroys the object after one second.
 */
using UnityEngine;
public class LevelDisplay : MonoBehaviour {
	public Sprite spr;

	// Use this for initialization
	void Start () {
		spr = Resources.Load<Sprite> ("levels/" + (Application.loadedLevel - 2).ToString ());
		GetComponent<SpriteRenderer> ().sprite = spr;
	}

	public void Dell () {
		Destroy(this.gameObject, 1F);

	}
}
