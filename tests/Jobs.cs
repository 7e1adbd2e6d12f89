/*
 * xUnit facts drive the example scene through Program.Step with input lines, then check positions,
 * velocities, animator bools and script fields. Every fact rebuilds the scene through Build,
 * directly or by way of SwingAt, because Build clears the object list and recreates each object;
 * the facts still share Program's static fields and the stub's static state. The helpers wrap
 * frame stepping and component lookup. SwingAt runs one turning frame, then places the player at a
 * chosen x with no velocity, and swings for three frames.
 */
using UnityEngine;
using Xunit;
using static Program;

public class Jobs {
	static Rigidbody2D Body(GameObject o) => o.GetComponent<Rigidbody2D>();
	static float X(GameObject o) => o.transform.position.x;
	static void Frames(int n, string line = ""){ for (int i = 0; i < n; i++) Step(line); }

	[Fact] public void Run(){
		Build();
		Frames(30, "d");
		// 5 is the max_vauhti value that Build gives the player's script.
		Assert.True(X(pelaaja) > 2 && Body(pelaaja).velocity.x == 5);
		Step("a");
		Assert.True(pelaaja.GetComponent<liikkuminen>().oikealle && pelaaja.transform.localScale.x < 0);
	}

	[Fact] public void Jump(){
		Build();
		Frames(2, "w");
		var l = pelaaja.GetComponent<liikkuminen>();
		Assert.True(l.audio.clip.name == "hyppy" && !l.isgrounded && Body(pelaaja).velocity.y > 4);
		Frames(20, "w");
		Assert.True(Body(pelaaja).velocity.y < 1);
		Frames(40);
		Assert.True(l.isgrounded);
	}

	[Fact] public void Swing(){
		Build();
		var t = pelaaja.GetComponent<Trigger>();
		Frames(2, " ");
		Assert.True(pelaaja.GetComponent<Animator>().GetBool("hit") && t.enabled && !t.varmistin);
		Frames(9); // the hit clip's event comes at its tenth frame
		Assert.False(pelaaja.GetComponent<Animator>().GetBool("hit") || t.enabled);
	}

	static cow SwingAt(float x, string turn, string swing = " "){
		Build();
		Step(turn);
		pelaaja.transform.position = new Vector3(x, 1, 0);
		Body(pelaaja).velocity = default;
		Frames(3, swing);
		return lehmä.GetComponent<cow>();
	}

	[Fact] public void Hit(){
		var c = SwingAt(1.5f, "");
		Assert.True(pelaaja.audio.clip.name == "osuma" && c.karkuun && c.suunta == 1);
		Assert.Equal(-1, SwingAt(4.5f, "a").suunta);
		Assert.True(SwingAt(1.5f, "", "w ").rigidbody2D.velocity.y < 6); // one startle a swing
		c = SwingAt(-3, "");
		Assert.True(pelaaja.audio.clip.name == "ohi" && !pelaaja.GetComponent<Trigger>().varmistin && !c.karkuun);
	}

	[Fact] public void Flee(){
		Build();
		Step("");
		var c = lehmä.GetComponent<cow>();
		c.startle(1);
		Step("");
		Assert.True(!c.isgrounded && lehmä.GetComponent<Animator>().GetBool("run") && lehmä.transform.localScale.x > 0);
		Frames(70);
		float x = X(lehmä);
		Frames(50);
		Assert.True(c.isgrounded && c.karkuun && X(lehmä) > x + 4);
		Frames(50);
		Assert.True(!c.karkuun && Body(lehmä).velocity.x == 0 && !lehmä.GetComponent<Animator>().GetBool("run"));
	}

	[Fact] public void Camera(){
		Build();
		Frames(10, "d");
		Vector3 k = kamera.transform.position;
		Assert.True(k.x == X(pelaaja) && k.x > 0 && k.y == 2 && k.z == -10);
	}

	[Fact] public void Wrap(){
		Build();
		pelaaja.transform.position = new Vector3(-18.5f, 1, 0);
		for (int i = 0; i < 50 && X(pelaaja) < 0; i++) Step("a");
		// The player starts 1.5 inside the left edge, and the loop ends as soon as x is no longer
		// negative. 18 is the right value that Build gives the left wall's script.
		Assert.Equal(18, X(pelaaja));
		lehmä.transform.position = new Vector3(19, 0.5f, 0);
		Step("");
		Assert.Equal(-18, X(lehmä));
	}
}
