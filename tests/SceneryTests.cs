/*
 * Checks the scenery scripts through triggers, collisions, mouse messages and frames: explosions,
 * crossing barriers, the rockslide, the start button, the waypoint path and the gyro camera. The
 * barrier and rockslide scripts keep state in statics (closeBarrier, exploded). Their tests set
 * these before the first frame to see them cleared, and reset them at the end.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class SceneryTests : GameTest
{
	[Fact]
	public void ExplosionShowsOnTriggerAndInitializeExplosionsHidesThemAll()
	{
		explosion blast = Add<explosion>();
		blast.explode = new GameObject("explode").transform;
		Steps(1);
		Assert.False(blast.explode.gameObject.activeSelf);
		Enter(blast);
		Assert.True(blast.explode.gameObject.activeSelf);

		InitializeExplosions reset = Add<InitializeExplosions>();
		// Each public Transform field gets its own object, so the count below checks that the
		// trigger hides exactly 24 of them.
		FieldInfo[] fields = typeof(InitializeExplosions).GetFields().Where(f => f.FieldType == typeof(Transform)).ToArray();
		foreach (FieldInfo field in fields) field.SetValue(reset, new GameObject(field.Name).transform);
		Enter(reset);
		Assert.Equal(24, fields.Count(f => !((Transform)f.GetValue(reset)).gameObject.activeSelf));
	}

	[Fact]
	public void BarriersCloseWhileTheColliderIsSetAndBreakOffOnAHit()
	{
		BarrierControlCollider control = Add<BarrierControlCollider>();
		LeftBarrierHinge left = Add<LeftBarrierHinge>();
		left.pivot = new GameObject("pivot");
		RightBarrierHinge right = Add<RightBarrierHinge>();
		right.pivot1 = new GameObject("pivot1");
		// The flag starts true so the test can check that the first frames clear it and leave both
		// pivots at 0.
		BarrierControlCollider.closeBarrier = true;
		Steps(10);
		Assert.False(BarrierControlCollider.closeBarrier);
		Assert.Equal((0f, 0f), (left.pivot.transform.eulerAngles.z, right.pivot1.transform.eulerAngles.z));

		Enter(control);
		Assert.True(BarrierControlCollider.closeBarrier);
		// One second turns each arm 30 degrees, 3 per frame: the left one negative (330) and the
		// right one positive. Thirty more frames leave them near 270 and 90 rather than carrying
		// on to 120 degrees.
		Steps(10);
		Assert.Equal(330f, left.pivot.transform.eulerAngles.z, 2);
		Assert.Equal(30f, right.pivot1.transform.eulerAngles.z, 2);
		Steps(30);
		Assert.InRange(left.pivot.transform.eulerAngles.z, 266.9f, 270.1f);
		Assert.InRange(right.pivot1.transform.eulerAngles.z, 89.9f, 93.1f);

		// A hit gives each arm a rigidbody of mass 0.3 moving along z at 100 × 0.02 / 0.3, about
		// 6.667.
		left.gameObject.SendMessage("OnCollisionEnter", new Collision());
		right.gameObject.SendMessage("OnCollisionEnter", new Collision());
		foreach (Component arm in new Component[] { left, right })
		{
			Assert.Equal(0.3f, arm.rigidbody.mass);
			Assert.Equal(100 * 0.02f / 0.3f, arm.rigidbody.velocity.z, 3);
		}
		BarrierControlCollider.closeBarrier = false;
	}

	[Fact]
	public void RockslideShowsItsExplosionAndPushesEachRockOnceTowardTheCar()
	{
		MountainExplosionTrigger trigger = Add<MountainExplosionTrigger>();
		trigger.MountainExplosion1 = new GameObject("MountainExplosion1").transform;
		RockScript rock = Add<RockScript>("rock", new Vector3(0, 10, 0));
		rock.car = new GameObject("car").transform;
		// exploded starts true, so the first frame must clear it, hide the explosion and leave the
		// rock without a rigidbody.
		MountainExplosionTrigger.exploded = true;
		Steps(1);
		Assert.False(MountainExplosionTrigger.exploded || trigger.MountainExplosion1.gameObject.activeSelf);
		Assert.Null(rock.rigidbody);

		Enter(trigger);
		Assert.True(MountainExplosionTrigger.exploded && trigger.MountainExplosion1.gameObject.activeSelf);
		// Three frames after the trigger the rock has exactly one rigidbody, so it is pushed once;
		// its velocity is (0, -10, 80) × 7 × 0.02 / 0.3, about (0, -4.667, 37.333).
		Steps(3);
		Assert.Single(rock.transform.GetComponentsInChildren(typeof(Rigidbody)));
		Vector3 push = new Vector3(0, -10, 80) * (7 * 0.02f / 0.3f);
		Assert.InRange(Vector3.Distance(rock.rigidbody.velocity, push), 0, 0.001f);
		MountainExplosionTrigger.exploded = false;
	}

	[Fact]
	public void StartButtonLoadsLevelOneAndPathCountsTheChildrenOfItsTransform()
	{
		Load("mainmenu");
		Add<start>().gameObject.SendMessage("OnMouseDown");
		Steps(1);
		Assert.Equal(1, Application.loadedLevel);

		path route = Add<path>();
		for (int i = 0; i < 3; i++) new GameObject("waypoint").transform.parent = route.transform;
		// OnDrawGizmos prints the child count, and Waypoints holds the three children but not the
		// path's own transform.
		Assert.Equal("3", Output(route.OnDrawGizmos).Trim());
		Assert.Equal(3, route.Waypoints.length);
		Assert.DoesNotContain(route.transform, route.Waypoints.Cast<Transform>());
	}

	[Theory]
	[InlineData(ScreenOrientation.LandscapeLeft)]
	[InlineData(ScreenOrientation.LandscapeRight)]
	public void GyroCameraTurnsUnderANewParentByTheScreenOrientation(ScreenOrientation orientation)
	{
		Screen.orientation = orientation;
		// Volume 0 is saved to check that the camera applies it to the listener.
		PlayerPrefs.SetInt("Volume", 0);
		Transform rig = new GameObject("rig").transform;
		gyroCam cam = Add<gyroCam>("camera", new Vector3(1, 2, 3));
		cam.transform.parent = rig;
		Input.gyro.attitude = Quaternion.Euler(10, 20, 30);
		Steps(1);
		// The first frame puts a new camParent between the camera and its rig, at the camera's old
		// position.
		Transform camParent = cam.transform.parent;
		Assert.Equal(("camParent", rig), (camParent.name, camParent.parent));
		Assert.Equal(0, Vector3.Distance(camParent.position, new Vector3(1, 2, 3)), 4);
		Assert.True(Input.gyro.enabled);
		Assert.Equal(0, AudioListener.volume);
		bool left = orientation == ScreenOrientation.LandscapeLeft;
		Same(left ? Quaternion.Euler(90, 90, -90) : Quaternion.Euler(90, 0, 0), camParent.rotation);
		Same(Input.gyro.attitude * (left ? new Quaternion(0, 0, 1, 0) : new Quaternion(0, 0, 0.7071f, 0.7071f)), cam.transform.localRotation);
		// Screen.orientation is static, so it is set back to LandscapeLeft for later tests.
		Screen.orientation = ScreenOrientation.LandscapeLeft;
	}

	/// <summary>
	/// q and -q are the same rotation, so the absolute dot product must be 1 to three places.
	/// </summary>
	static void Same(Quaternion expected, Quaternion actual) =>
		Assert.Equal(1, Math.Abs(expected.x * actual.x + expected.y * actual.y + expected.z * actual.z + expected.w * actual.w), 3);
}
