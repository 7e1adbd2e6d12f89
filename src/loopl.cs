using UnityEngine;

public class loopl : MonoBehaviour {
	public float right; 

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}
	void OnTriggerEnter2D(Collider2D collision){
		var temp = collision.gameObject.transform;
		if(collision.tag == "Player" || collision.tag == "cow"){
			// The figure moves to x = right, and y is kept.
			temp.position = new Vector2(right, temp.position.y);
		}
	}
}
