// The host's part: it builds the scene that the editor would hold, runs a frame a
// line of input (a, d: Horizontal -1, +1; w: Jump; space: Fire1) and the hit clip's event.
using System;
using UnityEngine;

public static class Program {
	const int hit_frames = 10; // the hit clip's length; its event calls allowtoggle
	public static GameObject pelaaja, lehmä, kamera;
	/// <summary>
	/// Counts the frames in a row on which the player's animator bool "hit" is true, read after
	/// each frame, and drops to 0 on any frame where it is false. The event therefore fires once
	/// for each unbroken swing, when the count reaches hit_frames.
	/// </summary>
	static int swing;

	/// <summary>
	/// Centres a w by h box collider on (x, y). The stub physics treats a box with no Rigidbody2D
	/// that is not a trigger as solid ground that bodies can land on.
	/// </summary>
	static GameObject Box(string name, string tag, float x, float y, float w, float h, bool trigger = false){
		var o = new GameObject(name) { tag = tag };
		o.transform.position = new Vector3(x, y, 0);
		var c = o.AddComponent<Collider2D>();
		(c.size, c.isTrigger) = (new Vector2(w, h), trigger);
		return o;
	}
	/// <summary>
	/// The width is fixed at 1. The Rigidbody2D makes the stub physics apply gravity and landing to
	/// the object.
	/// </summary>
	static GameObject Body(string name, string tag, float x, float y, float h){
		var o = Box(name, tag, x, y, 1, h);
		o.AddComponent<Rigidbody2D>();
		o.AddComponent<Animator>();
		o.AddComponent<AudioSource>();
		return o;
	}
	/// <summary>
	/// Needs pelaaja to be assigned first. Because a child's local x is mirrored by the parent's
	/// localScale.x sign, a point at 0.6 sits 0.6 right of the player when the scale is positive
	/// and 0.6 left of it when negative.
	/// </summary>
	static Transform Point(float x) => new() { parent = pelaaja.transform, localPosition = new(x, -0.9f, 0) };
	static AudioClip Clip(string name) => new() { name = name };

	public static void Build(){
		Engine.objects.Clear();
		// The ground's top is at y 0 (centre −0.5, height 1) and it spans x −20 to 20. The player
		// (centre 1, height 2) and the cow (centre 0.5, height 1) therefore start with their
		// bottoms resting on it.
		Box("maa", "Finish", 0, -0.5f, 40, 1);
		Box("vasen", "", -20, 5, 1, 20, true).AddComponent<loopl>().right = 18;
		Box("oikea", "", 20, 5, 1, 20, true).AddComponent<loopr>().left = -18;
		pelaaja = Body("pelaaja", "Player", 0, 1, 2);
		var sauva = new GameObject("sauva");
		sauva.AddComponent<Trigger>().enabled = false;
		var l = pelaaja.AddComponent<liikkuminen>();
		(l.vauhti, l.hyppyvoima, l.max_vauhti, l.audio, l.hyppy, l.sauva) = (20, 220, 5, pelaaja.audio, Clip("hyppy"), sauva);
		var t = pelaaja.AddComponent<Trigger>();
		(t.enabled, t.start, t.end, t.osuma, t.ohi) = (false, Point(0.6f), Point(1.6f), Clip("osuma"), Clip("ohi"));
		lehmä = Body("lehmä", "cow", 3, 0.5f, 1);
		lehmä.audio.clip = Clip("ammuu");
		var c = lehmä.AddComponent<cow>();
		(c.karkuaika, c.hyppy_voima, c.nopeus, c.player) = (2, 6, 2, pelaaja);
		kamera = new GameObject("kamera");
		kamera.transform.position = new Vector3(0, 2, -10);
		kamera.AddComponent<camera_follow>();
	}

	public static string Step(string line){
		// If a line holds both a and d, a wins. held is rebuilt for every line, while Fire1 stays
		// in down only until Engine.Frame clears it.
		Input.axes["Horizontal"] = line.Contains('a') ? -1 : line.Contains('d') ? 1 : 0;
		Input.held.Clear();
		if (line.Contains('w')) Input.held.Add("Jump");
		if (line.Contains(' ')) Input.down.Add("Fire1");
		Engine.Frame();
		swing = pelaaja.GetComponent<Animator>().GetBool("hit") ? swing + 1 : 0;
		if (swing == hit_frames) pelaaja.SendMessage("allowtoggle");
		Vector3 p = pelaaja.transform.position, c = lehmä.transform.position;
		return $"pelaaja {p.x:0.00} {p.y:0.00} {pelaaja.transform.localScale.x}  lehmä {c.x:0.00} {c.y:0.00} "
			+ $"{lehmä.GetComponent<cow>().karkuun}  kamera {kamera.transform.position.x:0.00}";
	}

	static void Main(){
		Build();
		for (string line; (line = Console.ReadLine()) != null;) Console.WriteLine(Step(line));
	}
}
