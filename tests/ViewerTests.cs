/*
 * Drives the viewer scene with typed commands and checks what its scripts do to the rock overlays,
 * the beta figures and the two cameras. The constructor builds the scene, play feeds it commands,
 * and the helpers read objects back by name. Each frame is 1/60 s, so "wait 300" is five seconds
 * of scene time.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in keeps static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ViewerTests
{
	/// <summary>
	/// The centre of the rock's collider box in Viewer.build.
	/// </summary>
	static readonly Vector3 pivot = new Vector3(0, 1.5f, 0);

	/// <summary>
	/// xUnit makes a new instance for every test, so each test starts from a freshly built scene.
	/// </summary>
	public ViewerTests()
	{
		Viewer.build();
	}

	/// <summary>
	/// The command is the failure message, so a line that Viewer.command rejects is named in the
	/// report.
	/// </summary>
	static void play(params string[] commands)
	{
		foreach(string c in commands)
			Assert.True(Viewer.command(c), c);
	}

	static Material material(string part)
	{
		return Viewer.named(part).GetComponent<MeshRenderer>().material;
	}

	static Vector3 position(string camera)
	{
		return Viewer.named(camera).transform.position;
	}

	static string[] overlays(Material mat)
	{
		// Slots follow the order of view(); a slot with no texture set gives null.
		return new[] { "", "2", "3", "4" }.Select(n => mat.GetTexture("_Overlay" + n)?.name).ToArray();
	}

	[Fact]
	public void routeListPutsOverlaysAndFliesTheCamera()
	{
		play("click Platoon 6c", "wait 300");
		foreach(string part in new[] { "kivi 1", "kivi 2" })
			Assert.Equal(new[] { "Platoon_rou", "Platoon_ex", "Platoon_sta", "Platoon_beta" }, overlays(material(part)));
		Assert.True((position("Main Camera") - new Vector3(6.23f, 1.5f, 4.0f)).magnitude < 0.3f);

		play("click Pippeli 6a+", "wait 300");
		// Viewer.build makes _beta textures only for Platoon and Mumbo, so Pippeli's fourth slot
		// stays empty.
		Assert.Equal(new[] { "Pippeli_rou", "Pippeli_ex", "Pippeli_sta", null }, overlays(material("kivi 2")));
		Assert.True((position("Main Camera") - new Vector3(-8.66f, 2.32f, -2.1f)).magnitude < 0.3f);

		Vector3 before = position("Main Camera");
		// Choosing All must change the overlays but leave the camera where the previous route put
		// it.
		play("click All", "wait 100");
		Assert.Equal("All_rou", overlays(material("kivi 1"))[0]);
		Assert.True((position("Main Camera") - before).magnitude < 0.01f);
	}

	[Fact]
	public void togglesSetAlphasAndBetas()
	{
		Material mat = material("kivi 1");
		// One frame runs OnGUI, which fills GUILayout.lines with the controls and their states.
		play("wait 1");
		Assert.Equal(0.6f, mat.GetFloat("_OverlayAlpha"));
		Assert.DoesNotContain("[ ] Show excluded area", GUILayout.lines);
		play("click Show excluded area", "click Show route line", "click Show start holds");
		Assert.Equal(new[] { 0f, 0f, 0.6f }, new[] { "_OverlayAlpha", "_Overlay2Alpha", "_Overlay3Alpha" }.Select(mat.GetFloat));

		play("click Show beta");
		// All three figures under "kivi ja ukot" are active.
		Assert.Equal(3, Viewer.activeBetas().Count());
		play("click Platoon 6c", "click Show excluded area");
		Assert.Equal(0.6f, mat.GetFloat("_Overlay2Alpha"));
		Assert.Equal(0.6f, mat.GetFloat("_Overlay4Alpha"));
		Assert.Equal(new[] { "Beta Platoon" }, Viewer.activeBetas());

		// Peppu has no beta figure in the scene, so none is left active.
		play("click Peppu 7a+");
		Assert.Equal(0f, mat.GetFloat("_Overlay4Alpha"));
		Assert.Empty(Viewer.activeBetas());
		play("click Show beta", "click Munat 7a");
		Assert.Empty(Viewer.activeBetas());
	}

	[Fact]
	public void orbitCamera2SettlesDragsAndPushesOutOfTheRock()
	{
		Vector3 start = new Vector3(-2.16f, 3.03f, -7.02f);
		play("wait 300");
		Assert.True((position("Main Camera") - start).magnitude < 0.2f);

		// Elevation above the horizontal, seen from the pivot.
		Func<Vector3, float> elevation = p => MathF.Asin((p - pivot).normalized.y) * Mathf.Rad2Deg;
		// A negative y drag is expected to raise the camera 60 degrees above its starting
		// elevation; the opposite drag ends 40 degrees below it. Both are checked to the nearest
		// degree.
		play("drag 0 -3000", "wait 10");
		Assert.Equal(elevation(start) + 60, elevation(position("Main Camera")), 0);
		play("drag 0 3000", "wait 10");
		Assert.Equal(elevation(start) - 40, elevation(position("Main Camera")), 0);

		for(int i = 0; i < 20; i++)
			play("scroll 1");
		play("wait 10");
		// The ray back to the pivot enters the 8 x 3 x 8 box through its nearest face.
		Vector3 dir = (position("Main Camera") - pivot).normalized;
		// With half-sizes 4, 1.5 and 4, the smallest ratio gives the distance from the pivot to
		// the face the ray crosses.
		float surface = new[] { 4 / MathF.Abs(dir.x), 1.5f / MathF.Abs(dir.y), 4 / MathF.Abs(dir.z) }.Min();
		Assert.Equal(surface + 0.5f, (position("Main Camera") - pivot).magnitude, 2);
		for(int i = 0; i < 20; i++)
			play("scroll -1");
		play("wait 10");
		Assert.Equal(10, (position("Main Camera") - pivot).magnitude, 2);
	}

	[Fact]
	public void orbitCameraRaisesThenTilts()
	{
		float d = new Vector3(0, 1, 6).magnitude;
		play("drag 0 0.3");
		Vector3 raised = position("Orbit Camera");
		// Expected height is 0.6 / 1.024 / 0.5, about 1.172.
		Assert.Equal(2 * 0.3f / 1.024f / 0.5f, raised.y, 3);
		// The distance d = sqrt(37), about 6.083, ends up along z.
		Assert.Equal(d, raised.z, 3);
		// Full up: at maxDollyHeight, tilted 45 degrees about the origin.
		play("drag 0 1000");
		// The point (y 2, z d) turned 45 degrees about x gives y = sqrt(0.5)(2 + d), about 5.716,
		// and z = sqrt(0.5)(d - 2), about 2.887.
		Assert.Equal(MathF.Sqrt(0.5f) * (2 + d), position("Orbit Camera").y, 3);
		Assert.Equal(MathF.Sqrt(0.5f) * (d - 2), position("Orbit Camera").z, 3);

		// After dropping back down, twenty scrolls each way are expected to end at z 2 and z 10.
		play("drag 0 -2000");
		for(int i = 0; i < 20; i++)
			play("scroll 1");
		Assert.Equal(2, position("Orbit Camera").z, 3);
		for(int i = 0; i < 20; i++)
			play("scroll -1");
		Assert.Equal(10, position("Orbit Camera").z, 3);
	}

	[Fact]
	public void betaAnimationStepsAndWraps()
	{
		// The clip built for Beta Platoon, 4 s long.
		AnimationState beta = Viewer.named("Beta Platoon").GetComponent<Animation>()["beta"];
		play("click Show beta");
		float last = beta.time;
		int steps = 0, wraps = 0;
		for(int i = 0; i < 300; i++)
		{
			play("wait 1");
			// Time must stay a whole multiple of 1/3 s.
			Assert.Equal(0, beta.time * 3 - MathF.Round(beta.time * 3), 3);
			// The last step before the wrap is 4 - 1/3 s, so 4 itself is never reached.
			Assert.InRange(beta.time, 0, 4 - 1 / 3f + 0.001f);
			if(beta.time > last)
				steps++;
			if(beta.time < last)
				wraps++;
			last = beta.time;
		}
		// 300 frames at 60 fps are 5 s: 15 steps of 1/3 s, one of them the wrap.
		Assert.Equal(14, steps);
		Assert.Equal(1, wraps);
	}
}
