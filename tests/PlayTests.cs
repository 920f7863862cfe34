/*
 * Builds small object trees directly, without a scene, and advances time with Frames to check the
 * follow camera, the ad wrapper, NPC cars, trigger and animation components, render-queue ordering
 * and the log label. It also checks the JSON reader, the angle helpers and the lookup of the
 * player's car, which is saved to the prefs file.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The follow camera, the ads, the scene helpers and the utilities.
/// </summary>
public class PlayTests : Scene
{
	/// <summary>
	/// The failure message prints both vectors through Vector3.ToString with one decimal.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.True(NGMath.Equal(expected, actual, 0.1f), expected + " != " + actual);
	}

	[Fact]
	public void CameraFollowsIsDraggedPulledInByAWallAndSpringsBack()
	{
		GameObject car = new GameObject("Car");
		SmoothFollow camera = new GameObject("Camera").AddComponent<SmoothFollow>();
		camera.target = car.transform;
		Frames(1);
		// At distance 20 and angle 45, the camera sits 20 × sin 45° ≈ 14.14 above and 14.14 behind
		// the target on z.
		Near(new Vector3(0, 14.14f, -14.14f), camera.transform.position);
		car.transform.position = new Vector3(10, 0, 0);
		Frames(1);
		Near(new Vector3(10, 14.14f, -14.14f), camera.transform.position);

		// A drag before any DragStart leaves the angle at 45. After DragStart at the origin, a
		// drag to (50, 1000) gives angle 80 and rotationY 50.
		camera.Drag(new Vector2(50, 50));
		Assert.Equal(45f, camera.angle);
		camera.DragStart(new Vector2(0, 0));
		camera.Drag(new Vector2(50, 1000));
		Assert.Equal(80f, camera.angle);
		Assert.Equal(50f, camera.rotationY, 3);

		// The wall is tagged CameraCollision and its box spans y 9.5 to 10.5 over a 60 by 60 area
		// around the car. Two frames later the camera distance is expected between 9 and 10.
		GameObject wall = new GameObject("Wall");
		wall.tag = "CameraCollision";
		Collider box = wall.AddComponent<Collider>();
		box.center = new Vector3(10, 10, 0);
		box.size = new Vector3(60, 1, 60);
		Frames(2);
		Assert.InRange(camera.distance, 9f, 10f);
		// Destroy takes effect at once here. With the wall gone, Rallback and forty frames bring
		// distance, angle and rotationY back to 20, 45 and 0.
		Object.Destroy(wall);
		camera.Rallback();
		Frames(40);
		Assert.Equal(20f, camera.distance);
		Assert.Equal(45f, camera.angle, 0.1f);
		Assert.Equal(0f, camera.rotationY, 0.1f);
	}

	[Fact]
	public void AdsInitOnceShowAndHideTheBannerAndRetryTheInterstitial()
	{
		// The second Init asks for nothing, so only one init request is recorded.
		NGAdmob.Init();
		NGAdmob.Init();
		Assert.Single(AdMobAndroid.asked, a => a.StartsWith("init"));
		NGAdmob ads = new GameObject("NGAdmob").AddComponent<NGAdmob>();
		ads.maxTryCount = 3;
		Frames(1);
		NGAdmob.Show();
		Assert.True(AdMobAndroid.bannerShown);
		NGAdmob.Hide();
		Assert.False(AdMobAndroid.bannerShown);

		// Counts are taken before each step because earlier steps have already added requests of
		// the same kind.
		int shown = AdMobAndroid.asked.Count(a => a == "displayInterstital");
		NGAdmob.ShowFull();
		Frames(6);
		Assert.Equal(shown + 1, AdMobAndroid.asked.Count(a => a == "displayInterstital"));

		// An ad that never comes is asked for maxTryCount times, then given up.
		int checks = AdMobAndroid.asked.Count(a => a == "isInterstitalReady");
		NGAdmob.ShowFull();
		AdMobAndroid.interstitialReady = false;
		Frames(30);
		Assert.Equal(checks + 3, AdMobAndroid.asked.Count(a => a == "isInterstitalReady"));
		Assert.Equal(shown + 1, AdMobAndroid.asked.Count(a => a == "displayInterstital"));
	}

	[Fact]
	public void NpcCarsDriveReturnOnTheTargetAndStopOnThePlayer()
	{
		GameObject npc = new GameObject("NPC");
		// Yaw 90 turns forward into +x, so the car's own driving moves it along x to 2.5 in ten
		// frames.
		npc.transform.eulerAngles = new Vector3(0, 90, 0);
		npc.AddComponent<Rigidbody>();
		npc.AddComponent<NPCCarMove>();
		Frames(10);
		Near(new Vector3(2.5f, 0, 0), npc.transform.position);
		// Hitting an object named Target puts the car back at the origin at once, with no frame
		// run.
		npc.SendMessage("OnCollisionEnter", new Collision(new GameObject("Target")));
		Near(new Vector3(0, 0, 0), npc.transform.position);
		// Hitting CliusCar1 stops the car, so five more frames leave it at the origin.
		npc.SendMessage("OnCollisionEnter", new Collision(new GameObject("CliusCar1")));
		Frames(5);
		Near(new Vector3(0, 0, 0), npc.transform.position);
	}

	[Fact]
	public void TriggersHideAndShowRenderers()
	{
		GameObject building = new GameObject("Building");
		Renderer wall = building.AddComponent<Renderer>();
		GameObject roof = new GameObject("Roof");
		roof.transform.parent = building.transform;
		Renderer top = roof.AddComponent<Renderer>();
		DisableObjects zone = new GameObject("Zone").AddComponent<DisableObjects>();
		zone.theObject = building;
		GameObject sign = new GameObject("Sign");
		Renderer shown = sign.AddComponent<Renderer>();
		sign.AddComponent<ToggleObjectTrigger>();
		// The trigger's renderer is hidden as soon as the component is added, before any frame.
		Assert.False(shown.enabled);
		Frames(1);

		// Entering the zone hides the building's renderer and its child roof's, while the sign's
		// renderer shows. Exiting reverses both.
		zone.SendMessage("OnTriggerEnter");
		sign.SendMessage("OnTriggerEnter");
		Assert.False(wall.enabled || top.enabled);
		Assert.True(shown.enabled);
		zone.SendMessage("OnTriggerExit");
		sign.SendMessage("OnTriggerExit");
		Assert.True(wall.enabled && top.enabled);
		Assert.False(shown.enabled);
	}

	[Fact]
	public void AnimationsPlayOnceAfterTheirDelay()
	{
		GameObject npc = new GameObject("NPC");
		Animation drive = npc.AddComponent<Animation>();
		drive.clip = new AnimationClip { name = "Drive" };
		npc.AddComponent<NPCCar>().remainTime = 0.35f;
		GameObject door = new GameObject("Door");
		Animation open = door.AddComponent<Animation>();
		ObjectAnimation opening = door.AddComponent<ObjectAnimation>();
		opening.ani = new AnimationClip { name = "Open" };
		opening.delay = 0.35f;
		Frames(3);
		Assert.Empty(drive.played);
		// By thirteen frames the NPC's 0.35 wait is over and its clip has played exactly once. The
		// door plays nothing until Enable(true) starts its delay.
		Frames(10);
		Assert.Equal(new[] { "Drive" }, drive.played);
		Assert.Empty(open.played);
		opening.Enable(true);
		Frames(10);
		Assert.Equal(new[] { "Open" }, open.played);
	}

	[Fact]
	public void RenderQueuesLogAndRefreshOnEnable()
	{
		GameObject target = new GameObject("Target");
		target.AddComponent<Renderer>().material.renderQueue = 3000;
		GameObject front = new GameObject("Front");
		Renderer renderer = front.AddComponent<Renderer>();
		RenderQueueController queue = front.AddComponent<RenderQueueController>();
		queue.target = target;
		queue.order = 5;
		GameObject back = new GameObject("Back");
		back.AddComponent<Renderer>();
		back.AddComponent<RenderQueueController>().order = 1000;
		GameObject group = new GameObject("Group");
		GameObject part = new GameObject("Part");
		part.transform.parent = group.transform;
		Renderer partRenderer = part.AddComponent<Renderer>();
		group.AddComponent<RenderQueueController>().target = target;

		// A line printed before any Log exists does not reach the label. Lines printed after the
		// label and Log are set up and a frame has run are appended, each ending in "\n".
		Log.Print("dropped");
		UILabel log = new GameObject("Log").AddComponent<UILabel>();
		log.gameObject.AddComponent<Log>();
		Frames(1);
		Log.Print("lap 1");
		// Front gets the target's queue 3000 plus its order 5, which is 3005, and the group's
		// child renderer gets 3000. Back has no target and gets its order 1000 outright, keeping
		// the material's default 2000 in oldRenderQueue.
		Assert.Equal(3005, renderer.material.renderQueue);
		Assert.Equal(3000, partRenderer.material.renderQueue);
		Assert.Equal(1000, back.GetComponent<Renderer>().material.renderQueue);
		Assert.Equal(2000, back.GetComponent<RenderQueueController>().oldRenderQueue);
		Assert.Equal("lap 1\n", log.text);
	}

	[Fact]
	public void JsonMathAndCarLookup()
	{
		// Numbers come back as strings, and a key that is missing gives an empty string.
		NGJson json = new NGJson("[{\"r\": \"y\", \"value\": \"42\", \"n\": 7}, {\"value\": \"x\"}]");
		Assert.Equal(2, json.GetCount());
		Assert.Equal("42", json.GetData(0, "value"));
		Assert.Equal("7", json.GetData(0, "n"));
		Assert.Equal("x", json.GetData(1, "value"));
		Assert.Equal("", json.GetData(0, "rank"));
		// A single object counts as entry 0, and rank matches the whole key rather than the end of
		// toprank.
		Assert.Equal("3", new NGJson("{\"toprank\": \"1\", \"rank\": \"3\"}").GetData(0, "rank"));

		// Angle180 wraps into [-180, 180): 370 gives 10, -190 gives 170, and 180 gives -180.
		Assert.Equal(10f, NGMath.Angle180(370f), 3);
		Assert.Equal(170f, NGMath.Angle180(-190f), 3);
		Assert.Equal(-180f, NGMath.Angle180(180f), 3);
		Vector3 left = new Vector3(-1, 0, 0);
		// Measured from forward, ContAngle gives 270 for left, where ContAngle180 gives -90.
		Assert.Equal(270f, NGMath.ContAngle(Vector3.forward, left), 3);
		Assert.Equal(-90f, NGMath.ContAngle180(Vector3.forward, new Vector3(-1, 5, 0)), 3);
		Assert.Equal(90f, NGMath.Angle180(new Vector3(1, 0, 0), new Vector3(0, 1, 0)), 3);

		// ChangeCar writes the choice to the prefs file at once.
		RP3D.ChangeCar(2);
		Assert.Equal(2, RP3D.GetCarIndex());
		Assert.Contains("SelectedCar=2", System.IO.File.ReadAllText(PlayerPrefs.path));
		// The Car on CliusCar1 is found only while a child named "Car" plus the selected index
		// hangs under it. With selection 2 that child is Car2, and detaching it makes the lookup
		// give null.
		GameObject player = new GameObject("CliusCar1");
		Car car = player.AddComponent<Car>();
		GameObject named = new GameObject("Car2");
		named.transform.parent = player.transform;
		Assert.Same(car, RP3D.GetCliusCar());
		named.transform.parent = null;
		Assert.Null(RP3D.GetCliusCar());
		// A selection saved in an earlier run names the car.
		Prefs("SelectedCar=3");
		new GameObject("Car3").transform.parent = player.transform;
		Assert.Same(car, RP3D.GetCliusCar());
	}
}
