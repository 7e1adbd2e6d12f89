/*
 * Makes a cow flee once startle is called. It turns to face the given direction, plays its audio
 * and jumps once with an impulse, then slides while grounded until karkuaika seconds have passed
 * and stops. The Animator's run flag follows karkuun every frame, and collisions with player are
 * ignored.
 */
using UnityEngine;

public class cow : MonoBehaviour {
	public float karkuaika;
	public float hyppy_voima;
	public float nopeus;
	public float max_nopeus;
	public bool karkuun;
	public bool jump;
	public float suunta;
	public float time;
	public bool isgrounded;
	public GameObject ground;
	public bool up;
	public GameObject player;
	bool oikealle;
	public Vector3 positio;
	protected Animator anim;
	float varmistaja = 1;
	public AudioClip jotakin;

	// Use this for initialization
	void Start(){
		up = true;
		anim = gameObject.GetComponent<Animator>();
	}
	// Update is called once per frame
	void Update(){
		if(karkuun == true){
			anim.SetBool("run", true);
		}
		else if(karkuun == false){
		     anim.SetBool("run", false);
		}
	}
	void Flip(){
		// varmistaja holds the last direction, starting at 1. The sprite is mirrored only when
		// suunta changes: 1 then -1 flips it, and -1 twice does not.
		if(varmistaja != suunta){
			Vector2 theScale = transform.localScale;
			theScale.x *= -1;
			transform.localScale = theScale;
		}
		varmistaja = suunta;
	}
	void OnCollisionEnter2D(Collision2D collision){
		if (collision.gameObject.tag == "Finish") {
			isgrounded = true;
		}
	}
	void FixedUpdate(){
		Physics2D.IgnoreCollision(player.collider2D, collider2D);
		if (karkuun == true) {
			if(jump == true){
				isgrounded = false;
				rigidbody2D.AddForce (new Vector2(hyppy_voima/2 * suunta, hyppy_voima),  ForceMode2D.Impulse);
				jump = false;
			}
			// time grows only while the cow is grounded, so time spent in the air does not count
			// toward karkuaika. isgrounded is set back only by touching a Finish-tagged object.
			if(time < karkuaika && isgrounded == true){
				transform.Translate (new Vector3 (nopeus * Time.fixedDeltaTime * suunta, 0, 0));
				time = time + Time.deltaTime;
			}
			else if(time >= karkuaika ){
				rigidbody2D.velocity = new Vector2(0, 0);
				karkuun = false;
				time = 0;
			}
		}
		
	}
	public void startle(int direction){
		positio = transform.position;
		Debug.Log ("startle kutsuttu");
		suunta = direction;
		karkuun = true;
		jump = true;
		time = 0;
		Flip ();
		gameObject.audio.Play ();
	}
}
