/*
 * Each physics step, a line is cast from start to end. While varmistin is set, a hit on a
 * cow-tagged collider plays osuma and startles that cow, and a cast that hits nothing plays ohi;
 * either case then clears the flag.
 */
using UnityEngine;

public class Trigger : MonoBehaviour {
	public Transform start;
	public Transform end;
	public bool varmistin;
	public AudioClip osuma;
	public AudioClip ohi;
	// Use this for initialization
	void Start(){
	}
	
	void OnTriggerEnter(Collider other){
		Debug.Log ("tääl mie");
	}
	void FixedUpdate(){
		RaycastHit2D hit = Physics2D.Linecast (start.position, end.position);
		if (hit) {
			// A hit on any other tag does nothing and keeps varmistin set, so the next step checks
			// again.
			if(hit.collider.tag == "cow" && varmistin){
				gameObject.audio.clip =osuma;
				gameObject.audio.Play ();
				cow cow = hit.collider.gameObject.GetComponent<cow>();
				if(varmistin == true){
					// The cow flees with direction 1 when oikealle is false, and with -1
					// otherwise.
					if(gameObject.GetComponent<liikkuminen>().oikealle == false){
						cow.startle(1);
					}
					else{
						cow.startle(-1);
					}
					varmistin = false;
				}
			}
		}
		else if(!hit && varmistin){
			gameObject.audio.clip = ohi;
			gameObject.audio.Play ();
			varmistin = false;
		}
	}
}
