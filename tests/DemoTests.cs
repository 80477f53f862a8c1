/*
 * Drives the demo scene with typed commands and checks what its keys do to shader settings, shadow
 * opacity, a light's position, an object's movement and rotation, and scene loading, plus an
 * object that removes itself. Every test starts with a scene load.
 */
using UnityEngine;
using Xunit;
using static Play;

public class DemoTests
{
	static void AssertNear(Vector3 expected, Vector3 actual)
	{
		Assert.Equal(expected.x, actual.x, 3);
		Assert.Equal(expected.y, actual.y, 3);
		Assert.Equal(expected.z, actual.z, 3);
	}

	[Fact]
	public void LightingKeys_SetTheDiffuseAndSpecularMethods()
	{
		Run("load Demo");
		Material m = GameObject.Find("LitObject").renderer.material;
		Run("key X");
		Assert.Equal(2f, m.GetFloat("g_diffuseMethod"));
		Run("key Z");
		Assert.Equal(0f, m.GetFloat("g_diffuseMethod"));
		Run("key C");
		Assert.Equal(3f, m.GetFloat("g_specularMethod"));
		Run("key V");
		Assert.Equal(4f, m.GetFloat("g_specularMethod"));
		Run("key B");
		Assert.Equal(5f, m.GetFloat("g_specularMethod"));
	}

	[Fact]
	public void Shadow_OpacityMovesHalfASecondWithinZeroAndOneAndTheLightSlidesAlongX()
	{
		// Opacity moves half a unit a second within 0 and 1: M 1 stays at 1, N 1 gives 0.5, N 2
		// stops at 0 rather than -0.5, and M 0.5 gives 0.25.
		Run("load Demo", "hold M 1");
		Material m = GameObject.Find("ShadowPlane").renderer.material;
		Assert.Equal(1f, m.GetFloat("_Opacity"));
		Run("hold N 1");
		Assert.Equal(0.5f, m.GetFloat("_Opacity"), 3);
		Run("hold N 2");
		Assert.Equal(0f, m.GetFloat("_Opacity"));
		Run("hold M 0.5");
		Assert.Equal(0.25f, m.GetFloat("_Opacity"), 3);

		Transform light = GameObject.Find("MovableLight").transform;
		Run("hold V 0.5");
		AssertNear(new Vector3(-4f, 5f, 0f), light.position);
		Run("hold B 1");
		AssertNear(new Vector3(4f, 5f, 0f), light.position);
	}

	[Fact]
	public void MoveAlongSide_ArrowKeysMoveAlongTheObjectsOwnAxesWithRightWinningOverLeft()
	{
		Run("load Demo");
		Transform mover = GameObject.Find("Mover").transform;
		// Turned a quarter about z: its own right is world up, its own up is world left.
		mover.rotation = Quaternion.AngleAxis(90f, Vector3.forward);
		// Left is held through the whole right-arrow second, so both arrows are down together.
		Input.keysHeld.Add(KeyCode.LeftArrow);
		Run("hold RightArrow 1");
		Input.keysHeld.Remove(KeyCode.LeftArrow);
		Run("hold LeftArrow 0.3", "hold UpArrow 0.6", "hold DownArrow 0.3");
		// The expected position fits two units a second from the origin: right for 1 s puts y at
		// 2, left for 0.3 s brings it to 1.4, up for 0.6 s moves x to -1.2, and down for 0.3 s
		// brings x back to -0.6.
		AssertNear(new Vector3(-0.6f, 1.4f, 0f), mover.position);
	}

	[Fact]
	public void RotatePlane_TurnsAboutItsOwnRightAndForwardAxes()
	{
		Run("load Demo", "hold J 1", "hold I 1");
		Transform plane = GameObject.Find("ShadowPlane").transform;
		// A quarter turn about right, then about the turned forward axis.
		AssertNear(new Vector3(0f, 0f, 1f), plane.rotation * Vector3.right);
		Run("hold K 1", "hold L 1");
		AssertNear(Vector3.right, plane.rotation * Vector3.right);
		AssertNear(Vector3.forward, plane.rotation * Vector3.forward);
	}

	[Fact]
	public void NumberKeys_LoadTheFirstFiveScenesOfTheBuild()
	{
		for (int i = 1; i <= 5; i++)
		{
			// Demo is reloaded on each pass because the number key leaves it.
			Run("load Demo");
			GameObject lit = GameObject.Find("LitObject");
			Run("key Alpha" + i);
			Assert.True(lit == null);
			Assert.Equal(Scenes.BuildList[i - 1], Application.loadedLevelName);
		}
	}

	[Fact]
	public void SelfDestroy_TheObjectGoesAfterOneSecond()
	{
		// Waiting 0.9 s and then 1.1 s in all brackets the one-second removal.
		Run("load Demo", "wait 0.9");
		Assert.NotNull(GameObject.Find("SelfDestroy"));
		Run("wait 0.2");
		Assert.Null(GameObject.Find("SelfDestroy"));
	}
}
