using UnityEngine;

public class camera_follow : MonoBehaviour {
	public GameObject player;

	// Use this for initialization
	void Start(){
		player = GameObject.Find ("pelaaja");
	}
	
	// Update is called once per frame
	void Update(){
		// Only x follows the player. The camera keeps its own y and z.
		transform.position = new Vector3 (player.transform.position.x,
		                                  transform.position.y,
		                                  transform.position.z);
	}
}
