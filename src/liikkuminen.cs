/*
 * Drives the player. The horizontal axis pushes the rigidbody up to max_vauhti, Jump pushes upward
 * once per landing, and the sprite is mirrored to face the input. Fire1 starts a hit by setting
 * the animator's hit flag, enabling this object's Trigger and setting its varmistin. Once
 * allowtoggle clears toggle_hit, the next FixedUpdate disables the Trigger and resets the flag.
 */
using UnityEngine;

public class liikkuminen : MonoBehaviour {
	public bool oikealle;
	public float vauhti;
	public bool isgrounded;
	public float hyppyvoima;
	public float max_vauhti;
	public Animator anim;
	public GameObject sauva;
	public bool toggle_hit;
	public AudioSource audio;
	public AudioClip hyppy;

	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
		toggle_hit = true;
	}
	void hit(){
		anim.SetBool("hit", true);
		GetComponent<Trigger>().enabled = true;
	}
	void OnCollisionEnter2D(Collision2D col){
		// Any collision counts as landing, whatever it is with.
		isgrounded = true;
	}
	void Jump(){
		if (isgrounded == true ) {
			rigidbody2D.AddForce (Vector2.up * hyppyvoima);
			audio.clip = hyppy;
			audio.Play ();
			isgrounded = false;
		}
	}
	void allowtoggle(){
		toggle_hit = false;
	}
	void Flip(){
			oikealle = !oikealle;
			Vector2 theScale = transform.localScale;
			theScale.x *= -1;
			transform.localScale = theScale;
	}
	// Update is called once per frame
	void Update () {
		// Checking the hit flag blocks a new swing until FixedUpdate has reset the previous one.
		if(Input.GetButtonDown ("Fire1") && anim.GetBool ("hit") == false){
			hit();
			GetComponent<Trigger>().varmistin = true;
		}
		if(toggle_hit == true){
			sauva.GetComponent<Trigger>().enabled = false;
		}
	}
	void FixedUpdate(){
		if (toggle_hit == false) {
			GetComponent<Trigger>().enabled = false;
			anim.SetBool("hit", false);
			toggle_hit = true;
		}
		float move = Input.GetAxis("Horizontal"); 
		if (isgrounded == true) {
			anim.SetFloat ("speed", Mathf.Abs (move));
			anim.SetBool ("isgrounded", isgrounded);
		} else if (isgrounded == false) {
			anim.SetBool ("isgrounded", isgrounded);
		}
		// Force is added only while velocity along the input direction is below max_vauhti. For
		// example, move 1 with velocity.x 5 and max_vauhti 4 adds no force.
		if (move * (rigidbody2D.velocity.x) < max_vauhti && toggle_hit == true 
			|| toggle_hit == false) {
			rigidbody2D.AddForce (Vector2.right * vauhti * move);
		}
		if (Mathf.Abs (rigidbody2D.velocity.x) > max_vauhti) {
			rigidbody2D.velocity = new Vector2 (Mathf.Sign (rigidbody2D.velocity.x)* max_vauhti, rigidbody2D.velocity.y);
		}
		if (Input.GetButton ("Jump")) {
			Jump();
		}
		// oikealle false with negative input, or true with positive input, triggers a flip, and
		// Flip toggles oikealle.
		if(move < 0 && oikealle == false){
			Flip ();
		}
		else if(move > 0 && oikealle == true){
			Flip ();
		}
	}
}
