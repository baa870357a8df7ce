/*
 * Builds small physics scenes through Host.Build, runs simulated time with Host.Run or Host.Frame,
 * and asserts on velocities, scales, textures and the destruction of level objects. Body, Player
 * and Trigger are the shared builders, and each test calls Scenes.Fresh first so the host and the
 * level statics start cleared.
 */
using System;
using UnityEngine;
using Xunit;

public class MechanicsTest
{
	static GameObject Body(string name, Vector3 at, params Type[] parts)
	{
		GameObject g = Scenes.Obj(name, parts);
		g.transform.position = at;
		return g;
	}

	static GameObject Player(Vector3 at)
	{
		GameObject p = Body("Player", at, typeof(Rigidbody), typeof(Collider), typeof(Renderer));
		p.tag = "Player";
		return p;
	}

	/// <summary>
	/// The extra parts go on first, then the trigger collider, and T last, so T joins an object
	/// whose trigger already exists.
	/// </summary>
	static T Trigger<T>(string name, Vector3 at, params Type[] parts) where T : MonoBehaviour
	{
		GameObject g = Body(name, at, parts);
		g.AddComponent(typeof(Collider)).GetComponent<Collider>().isTrigger = true;
		return Scenes.Add<T>(g);
	}

	/// <summary>
	/// The ball at 0.9 carries the tag. Only the Player and ElictrstyBall tags are expected to set
	/// off a push that reaches the body at -3 but not the one at -8.
	/// </summary>
	[Theory]
	[InlineData("Player", true)]
	[InlineData("ElictrstyBall", true)]
	[InlineData("Untagged", false)]
	public void ExplotionBallPushesEveryBodyWithinItsRadius(string tag, bool pushes)
	{
		Scenes.Fresh();
		GameObject near = null, far = null;
		Host.Build(() =>
		{
			Scenes.Add<ExplotionBall>(Body("bomb", new Vector3(0, 0, 0), typeof(Collider)));
			Body("ball", new Vector3(0.9f, 0, 0), typeof(Collider), typeof(Rigidbody)).tag = tag;
			near = Body("near", new Vector3(-3, 0, 0), typeof(Collider), typeof(Rigidbody));
			far = Body("far", new Vector3(-8, 0, 0), typeof(Collider), typeof(Rigidbody));
		});
		Host.Run(0.1f);
		Assert.Equal(pushes, near.rigidbody.velocity.x < 0);
		Assert.Equal(0, far.rigidbody.velocity.x);
	}

	[Fact]
	public void MagnetPullsTheBodiesOnItsLayer()
	{
		Scenes.Fresh();
		GameObject iron = null, wood = null;
		Host.Build(() =>
		{
			cp magnet = Scenes.Add<cp>(Scenes.Obj("magnet"));
			// 1 << 8 is 256, the mask bit for layer 8, which matches iron; wood keeps layer 0 and
			// falls outside the mask.
			magnet.MagnetLayer = 1 << 8;
			magnet.FieldRadius = 5;
			magnet.FieldForce = 10;
			iron = Body("iron", new Vector3(3, 0, 0), typeof(Collider), typeof(Rigidbody));
			iron.layer = 8;
			wood = Body("wood", new Vector3(-3, 0, 0), typeof(Collider), typeof(Rigidbody));
		});
		Host.Run(0.1f);
		Assert.True(iron.rigidbody.velocity.x < 0);
		Assert.Equal(0, wood.rigidbody.velocity.x);
	}

	[Fact]
	public void ForceFieldPushesABodyAlongItsUp()
	{
		Scenes.Fresh();
		GameObject ball = null;
		Host.Build(() =>
		{
			// Rolling -90 degrees about z turns local up (0, 1, 0) into (1, 0, 0), so the push
			// shows along +x with y near 0.
			Trigger<AddForceTransformUp>("field", new Vector3(0, 0, 0)).transform.eulerAngles = new Vector3(0, 0, -90);
			ball = Body("ball", new Vector3(0, 0, 0), typeof(Collider), typeof(Rigidbody));
		});
		Host.Run(0.1f);
		Assert.True(ball.rigidbody.velocity.x > 1);
		Assert.Equal(0, ball.rigidbody.velocity.y, 3);
	}

	[Fact]
	public void WaterDragsThePlayerUntilItLeaves()
	{
		Scenes.Fresh();
		// With Difficulty 2, the test expects drag 8 inside the water and 2, the difficulty value,
		// once the player is moved out.
		PlayerPrefs.SetFloat("Difficulty", 2);
		GameObject player = null;
		Host.Build(() =>
		{
			Trigger<waterDrage>("water", new Vector3(0, 0, 0));
			player = Player(new Vector3(0, 0, 0));
		});
		Host.Run(0.1f);
		Assert.Equal(8, player.rigidbody.drag);
		player.transform.position = new Vector3(5, 0, 0);
		Host.Run(0.1f);
		Assert.Equal(2, player.rigidbody.drag);
	}

	static float Turned(float from, float to)
	{
		// Gives the signed shortest turn, in [-180, 180), between two angles in [0, 360); the +540
		// keeps the left operand of C#'s % non-negative. Example: from 350 to 10 gives 200 % 360 -
		// 180 = 20.
		return (to - from + 540) % 360 - 180;
	}

	[Fact]
	public void WaveMakerTurnsStopsWarnsSpawnsAWaveAndTurnsBack()
	{
		Scenes.Fresh();
		WaveMaker maker = null;
		GameObject room = null;
		Host.Build(() =>
		{
			room = Scenes.Obj("room");
			maker = Scenes.Add<WaveMaker>(Scenes.Obj("maker", typeof(Renderer)));
			maker.transform.parent = room.transform;
			maker.tex = new[] { new Texture2D(4, 4), new Texture2D(4, 4) };
			maker.wave = Host.Prefab(() => Scenes.Add<Wave>(Scenes.Obj("wave", typeof(Renderer), typeof(Collider))).gameObject);
		});
		Host.Run(0.5f);
		Assert.Equal(25f, maker.transform.eulerAngles.z, 1);
		// Steps frames until the warning texture tex[1] appears; the 600-frame cap makes a missing
		// switch fail the asserts below instead of hanging.
		for (int i = 0; i < 600 && maker.renderer.material.mainTexture != maker.tex[1]; i++) Host.Frame();
		float stopped = maker.transform.eulerAngles.z;
		// For 0.9 seconds after the warning the angle must hold and no wave may exist; 0.2 more
		// must bring a wave parented to the maker's parent, room.
		Host.Run(0.9f);
		Assert.Equal(stopped, maker.transform.eulerAngles.z);
		Assert.Null(GameObject.Find("wave(Clone)"));
		Host.Run(0.2f);
		Assert.Same(room.transform, GameObject.Find("wave(Clone)").transform.parent);
		// timeRot is private, so reflection reads it. The frames counted to the next warning,
		// times Host.FrameTime, must fall between next - 0.5 and next - 0.1.
		float next = (float)typeof(WaveMaker).GetField("timeRot", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(maker);
		Host.Run(2.2f);
		Assert.Same(maker.tex[0], maker.renderer.material.mainTexture);
		Assert.True(Turned(stopped, maker.transform.eulerAngles.z) < -10);
		int frames = 0;
		for (; frames < 1200 && maker.renderer.material.mainTexture != maker.tex[1]; frames++) Host.Frame();
		Assert.InRange(frames * Host.FrameTime, next - 0.5f, next - 0.1f);
	}

	[Fact]
	public void WaveGrowsPushesWhatPassesFadesAndGoes()
	{
		Scenes.Fresh();
		Wave wave = null;
		GameObject ball = null;
		Host.Build(() =>
		{
			wave = Trigger<Wave>("wave", new Vector3(0, 0, 0), typeof(Renderer));
			// With speedFader 0.5, the wave is expected to push the ball up, grow past scale 1 and
			// fade within 0.1 seconds, then be destroyed within 2.1.
			wave.speedFader = 0.5f;
			ball = Body("ball", new Vector3(0, 0, 0), typeof(Collider), typeof(Rigidbody));
		});
		Host.Run(0.1f);
		Assert.True(ball.rigidbody.velocity.y > 0);
		Assert.True(wave.transform.localScale.x > 1);
		Assert.True(wave.renderer.material.color.a < 1);
		Host.Run(2);
		// A destroyed UnityEngine.Object converts to false, so this asserts destruction rather
		// than a null reference.
		Assert.False(wave);
	}

	[Fact]
	public void DoorOpensAndShrinksItsBarrierWhileTouched()
	{
		Scenes.Fresh();
		OpenDoor door = null;
		Host.Build(() =>
		{
			door = Scenes.Add<OpenDoor>(Scenes.Obj("door", typeof(Collider), typeof(Renderer), typeof(AudioSource)));
			// Fill sets each empty public field the door needs, such as its textures and its lens
			// and desRisk objects.
			Scenes.Fill(door, null);
			Player(new Vector3(0.5f, 0, 0));
		});
		Host.Run(0.1f);
		Assert.Same(door.texOpen, door.renderer.material.mainTexture);
		Assert.Same(door.texLens, door.lens.renderer.material.mainTexture);
		Assert.True(door.audio.isPlaying);
		Host.Run(0.5f);
		Assert.True(door.desRisk.localScale.y < 0.1f);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void RiskButtonDestroysOrAnimatesItsTargetOnce(bool animate)
	{
		Scenes.Fresh();
		ButtonGameRisk risk = null;
		GameObject player = null;
		Host.Build(() =>
		{
			risk = Scenes.Add<ButtonGameRisk>(Scenes.Obj("risk", typeof(Collider), typeof(Renderer), typeof(AudioSource)));
			Scenes.Fill(risk, null);
			risk.desRisk.AddComponent(typeof(Animation));
			risk.fAnimaion = animate;
			// The player enters, leaves and enters again, so a second touch must not act twice;
			// with animation on, plays stays 1.
			player = Player(new Vector3(0.5f, 0, 0));
		});
		Host.Run(0.1f);
		player.transform.position = new Vector3(5, 0, 0);
		Host.Run(0.1f);
		player.transform.position = new Vector3(0.5f, 0, 0);
		Host.Run(0.1f);
		Assert.Equal(animate, (bool)risk.desRisk);
		if (animate) Assert.Equal(1, risk.desRisk.animation.plays);
		Assert.Same(risk.texOpen, risk.renderer.material.mainTexture);
	}

	[Theory]
	[InlineData(1f)]
	[InlineData(2f)]
	public void PinkScalerHoldsShrinksHoldsAndGrows(float height)
	{
		Scenes.Fresh();
		pinkScaler pink = null;
		Host.Build(() =>
		{
			pink = Scenes.Add<pinkScaler>(Scenes.Obj("pink"));
			pink.transform.localScale = new Vector3(1, height, 1);
			pink.speed = 5;
			// The checks at 0.9, 1.4, 2.4 and 3.9 seconds fall in the first hold, the shrink, the
			// shrunk hold and the regrowth; the bounds are relative to the starting height.
			pink.timeToIn = pink.timeToOut = 1;
		});
		Host.Run(0.9f);
		Assert.Equal(height, pink.transform.localScale.y);
		Host.Run(0.5f);
		Assert.InRange(pink.transform.localScale.y, 0.02f, 0.9f * height);
		Host.Run(1);
		Assert.True(pink.transform.localScale.y <= 0.01f);
		Host.Run(1.5f);
		Assert.True(pink.transform.localScale.y > 0.9f * height);
	}

	[Fact]
	public void LizerStepsItsHeight()
	{
		Scenes.Fresh();
		LizerAnima lizer = null;
		Host.Build(() => lizer = Scenes.Add<LizerAnima>(Scenes.Obj("lizer")));
		float[] heights = new float[5];
		for (int i = 0; i < 5; i++)
		{
			Host.Frame();
			heights[i] = lizer.transform.localScale.y;
		}
		// One height per frame: steps down from 1 to 0.9 and 0.7, a held 0.7, then back to 1.
		Assert.Equal(new[] { 1f, 0.9f, 0.7f, 0.7f, 1f }, heights);
	}

	[Fact]
	public void EliDrawsALineToThePlayerAndGoesInWater()
	{
		Scenes.Fresh();
		EliForHisBall eli = null;
		GameObject player = null;
		Host.Build(() =>
		{
			eli = Trigger<EliForHisBall>("eli", new Vector3(0, 0, 0), typeof(Rigidbody));
			eli.mat = new Material();
			player = Player(new Vector3(0.5f, 0, 0));
			Body("water", new Vector3(10, 0, 0), typeof(Collider)).tag = "Water";
		});
		Host.Run(0.1f);
		player.transform.position = new Vector3(3, 1, 0);
		Host.Frame();
		Assert.Same(eli.mat, eli.linerw.renderer.material);
		// After the player moves, one frame is enough for the line's two points to become eli's
		// and the player's new positions.
		Assert.Equal(new[] { eli.transform.position, player.transform.position }, eli.linerw.positions);
		eli.transform.position = new Vector3(10, 0, 0);
		Host.Run(0.1f);
		Assert.False(eli);
	}

	[Fact]
	public void PickupPlaysHidesAndGoesWhenItsSoundEnds()
	{
		Scenes.Fresh();
		winPiks pick = null;
		Host.Build(() =>
		{
			pick = Trigger<winPiks>("pick", new Vector3(0, 0, 0), typeof(Renderer), typeof(AudioSource));
			// With a half-second clip, the pickup must still exist at 0.4 seconds and be gone by
			// 0.6, when the sound has ended.
			pick.audio.clip = new AudioClip(0.5f);
			pick.flens = Scenes.Obj("flens", typeof(Renderer));
			Player(new Vector3(0.5f, 0, 0));
		});
		Host.Run(0.1f);
		Assert.True(pick.audio.isPlaying);
		Assert.False(pick.renderer.enabled || pick.collider.enabled || pick.flens.renderer.enabled);
		Host.Run(0.3f);
		Assert.True(pick);
		Host.Run(0.2f);
		Assert.False(pick);
	}
}
