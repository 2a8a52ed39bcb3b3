/*
 * Checks the smaller scripts in a scene built by hand. The scripts covered are waypoint gizmos,
 * values read from PlayerPrefs, the iOS Facebook loader, the nitro stiffness timer and a wheel
 * that follows its WheelCollider. Timing tests drive the clock through Engine.Step, whose
 * InvokeRepeating calls fire once their due time is reached. Wheel tests place a Collider object
 * as a horizontal ground plane, and set the collider's rpm, steer angle and ground hit by hand.
 */
using System.Linq;
using Facebook;
using UnityEngine;
using Xunit;

public class PartsTests : SceneTest
{
	static GameObject Child (string name, GameObject parent, Vector3 position)
	{
		GameObject child = new GameObject (name);
		child.transform.SetParent (parent.transform);
		child.transform.position = position;
		return child;
	}

	[Fact]
	public void GizmosDrawASphereAtTheHolderAndEachActiveWaypoint ()
	{
		GameObject holder = Enable (typeof (DrawWaypointGizmos_Script)).gameObject;
		holder.transform.position = new Vector3 (1, 0, 0);
		Child ("A", holder, new Vector3 (2, 0, 0));
		Child ("B", holder, new Vector3 (3, 0, 0));
		// Only the inactive child is left out: spheres are expected at x 1 (the holder), 2 and 3.
		Child ("Off", holder, new Vector3 (4, 0, 0)).SetActive (false);
		// The sphere list is static and keeps spheres from earlier tests, so it is cleared first.
		Gizmos.spheres.Clear ();

		Engine.DrawGizmos ();

		Assert.Equal (new float[] { 1, 2, 3 }, Gizmos.spheres.Select (s => s.center.x));
		Assert.All (Gizmos.spheres, s => Assert.Equal (1f, s.radius));
	}

	[Fact]
	public void TiltIsOnOnlyWhenSavedNonZeroAndMovieMakerReadsZeroWhenMissing ()
	{
		DrawWaypointGizmos_Script settings = (DrawWaypointGizmos_Script)Enable (typeof (DrawWaypointGizmos_Script));
		// Neither key has been set yet, so both reads see 0.
		Assert.False (settings.valueChecker ());
		Assert.Equal (0, settings.setter ());
		PlayerPrefs.SetInt ("isTiltOn", 0);
		Assert.False (settings.valueChecker ());
		PlayerPrefs.SetInt ("isTiltOn", 1);
		Assert.True (settings.valueChecker ());
		PlayerPrefs.SetInt ("MovieMaker", 7);
		Assert.Equal (7, settings.setter ());
	}

	[Fact]
	public void IOSLoaderHandsFBTheFactorysIOSFacebook ()
	{
		Enable (typeof (IOSFacebookLoader));
		// Start runs on the first Step, not on activation; only then does the loader hand its
		// implementation to FB.
		Engine.Step (0.1f);
		Assert.NotNull (FB.FacebookImpl);
		// The SDK object is active and named "FacebookSDK", so Find returns it and the factory's
		// component on it can be compared.
		Assert.Same (GameObject.Find ("FacebookSDK").GetComponent<IOSFacebook> (), FB.FacebookImpl);
	}

	// Runs frames of half a second until that many seconds have passed since the call.
	static void Run (float seconds)
	{
		// The frame count is seconds / 0.5, rounded up: 3 seconds takes 6 frames. Adding 0.5 to a
		// float is exact, so no frame is lost to rounding.
		for (float t = 0; t < seconds; t += 0.5f)
			Engine.Step (0.5f);
	}

	static WheelCollider[] NitroCar (bool isCanceledAfterOneInvoke)
	{
		// The wheels are added as children after the script is enabled. WheelCollider is not a
		// Behaviour, so adding one sends no message.
		GameObject car = Enable (typeof (NitroSpeedController), ("stifnessValueToIncrease", 2f), ("isCanceledAfterOneInvoke", isCanceledAfterOneInvoke)).gameObject;
		return new[] { Child ("Front", car, new Vector3 ()), Child ("Back", car, new Vector3 ()) }.Select (w => w.AddComponent<WheelCollider> ()).ToArray ();
	}

	[Fact]
	public void NitroSetsTheWheelsStiffnessAt3And23And43Seconds ()
	{
		WheelCollider[] wheels = NitroCar (false);
		// The checks fall half a second after 3, 23 and 43 seconds. Stiffness is 0 (the struct
		// default) before the first change, then 1.4, then 2, then 1.4 again.
		Run (3f);
		Assert.All (wheels, w => Assert.Equal (0f, w.forwardFriction.stiffness));
		Run (0.5f);
		Assert.All (wheels, w => Assert.Equal (1.4f, w.forwardFriction.stiffness));
		Run (20f);
		Assert.All (wheels, w => Assert.Equal (2f, w.forwardFriction.stiffness));
		Run (20f);
		Assert.All (wheels, w => Assert.Equal (1.4f, w.forwardFriction.stiffness));
	}

	[Fact]
	public void NitroCanceledAfterOneInvokeStaysAt1Point4 ()
	{
		WheelCollider[] wheels = NitroCar (true);
		// At 23.5 seconds the stiffness is still 1.4, where the uncanceled car reads 2.
		Run (23.5f);
		Assert.All (wheels, w => Assert.Equal (1.4f, w.forwardFriction.stiffness));
	}

	[Fact]
	public void NitroReEnabledRunsOnlyTheNewTimer ()
	{
		WheelCollider[] wheels = NitroCar (false);
		NitroSpeedController nitro = wheels [0].transform.parent.GetComponent<NitroSpeedController> ();
		Run (1f);
		// Toggling enabled while the object is active sends OnDisable, then OnEnable.
		nitro.enabled = false;
		nitro.enabled = true;
		// The stiffness is read 5.5 seconds after the start, 4.5 seconds after re-enabling.
		Run (4.5f);
		Assert.All (wheels, w => Assert.Equal (1.4f, w.forwardFriction.stiffness));
	}

	// A wheel collider at y 1 (radius 0.5, suspension 0.3) over ground at y 0.4, and its wheel.
	static (WheelCollider collider, WheelAlignment_Script wheel, GameObject ground) Wheel (GameObject slipPrefab)
	{
		GameObject ground = new GameObject ("Ground");
		ground.AddComponent<Collider> ();
		ground.transform.position = new Vector3 (0, 0.4f, 0);
		WheelCollider collider = new GameObject ("Collider").AddComponent<WheelCollider> ();
		collider.transform.position = new Vector3 (0, 1, 0);
		collider.transform.rotation = Quaternion.Euler (0, 90, 0);
		collider.radius = 0.5f;
		collider.suspensionDistance = 0.3f;
		WheelAlignment_Script wheel = (WheelAlignment_Script)Enable (typeof (WheelAlignment_Script), ("CorrespondingCollider", collider), ("SlipPrefab", slipPrefab));
		return (collider, wheel, ground);
	}

	[Fact]
	public void WheelSitsOnTheGroundInReachAndElseHangsAtFullSuspension ()
	{
		var (collider, wheel, ground) = Wheel (null);
		Engine.Step (0.1f);
		// Ground at 0.4 plus radius 0.5 gives 0.9, within the suspension's range of 1 - 0.3 = 0.7
		// up to 1.
		Assert.Equal (0.9f, wheel.transform.position.y, 4);
		ground.transform.position = new Vector3 (0, 0.1f, 0);
		Engine.Step (0.1f);
		// Ground at 0.1 plus radius 0.5 gives 0.6, below 0.7, so the wheel is expected to hang at
		// 0.7.
		Assert.Equal (0.7f, wheel.transform.position.y, 4);
	}

	[Fact]
	public void WheelTurnsWithRpmAndSteerAngle ()
	{
		var (collider, wheel, ground) = Wheel (null);
		collider.rpm = 100;
		collider.steerAngle = 20;
		Engine.Step (0.1f);
		Engine.Step (0.1f);
		Quaternion expected = collider.transform.rotation * Quaternion.Euler (60, 20, 0);
		Quaternion actual = wheel.transform.rotation;
		// The components are compared within 1e-4, since float rounding keeps them from matching
		// exactly.
		Assert.Equal (new[] { expected.x, expected.y, expected.z, expected.w }, new[] { actual.x, actual.y, actual.z, actual.w }, (a, b) => System.Math.Abs (a - b) < 1e-4);
	}

	[Fact]
	public void WheelLeavesASlipMarkOnlyWhenSlippingOverTwoWithAPrefab ()
	{
		var (collider, wheel, ground) = Wheel (Inactive ("Slip"));
		collider.groundHit = new WheelHit { point = new Vector3 (0, 0.4f, 0), sidewaysSlip = -2f };
		// A slip of magnitude exactly 2 is expected to leave no mark.
		Engine.Step (0.1f);
		Assert.Null (GameObject.Find ("Slip(Clone)"));

		collider.groundHit = new WheelHit { point = new Vector3 (0, 0.4f, 0), sidewaysSlip = -2.5f };
		Engine.Step (0.1f);
		// Instantiate creates the clone active and named after the prefab plus "(Clone)", so Find
		// sees it even though the prefab is inactive.
		Assert.Equal (0.4f, GameObject.Find ("Slip(Clone)").transform.position.y);

		wheel.SlipPrefab = null;
		// With no prefab, the frame only has to run without throwing; the test has no assertion.
		Engine.Step (0.1f);
	}
}
