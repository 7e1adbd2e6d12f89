using UnityEngine;

public class loopr : MonoBehaviour {
	public float left; 

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D(Collider2D collision){
		var temp = collision.gameObject.transform;
		if(collision.tag == "Player" || collision.tag == "cow") {
			// The figure moves to x = left, and y is kept.
			temp.position = new Vector2(left, temp.position.y);
		}
	}
}
