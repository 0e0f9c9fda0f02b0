/*
 * Builds the garage and race scenes from plain objects and replays the engine's call order on
 * them. A Scene keeps its objects in the order they were added, and that order decides every
 * lifecycle call and what Find and the indexer return. Load sends Awake and OnEnable to each
 * object, then Start to each. Frame sets the time step and key, then sends Update to active
 * objects.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A scene as the engine runs it: loading calls Awake, OnEnable and Start, each frame calls Update
/// on the active objects.
/// </summary>
public class Scene
{
	/// <summary>
	/// Frame scales this by Time.timeScale, so deltaTime is 0.1 at scale 1 and 0 while paused.
	/// </summary>
	public const float FrameTime = 0.1f;
	public readonly List<GameObject> objects = new List<GameObject>();

	/// <summary>
	/// Gives the first object with that name, or null; duplicate names are not checked.
	/// </summary>
	public GameObject this[string name] { get { return objects.Find(o => o.name == name); } }

	public GameObject Add(string name, bool active = true)
	{
		var go = new GameObject(name);
		go.SetActive(active);
		objects.Add(go);
		return go;
	}

	/// <summary>
	/// Gives the matching component of the first object in add order that has one, or null.
	/// </summary>
	public T Find<T>() where T : Component
	{
		foreach (var go in objects)
			if (go.GetComponent<T>() != null) return go.GetComponent<T>();
		return null;
	}

	public void Load()
	{
		// Every Awake and OnEnable runs before any Start, and inactive objects get these calls
		// too.
		foreach (var go in objects) { go.SendMessage("Awake"); go.SendMessage("OnEnable"); }
		foreach (var go in objects) go.SendMessage("Start");
	}

	public void Frame(KeyCode key = KeyCode.None)
	{
		Time.deltaTime = FrameTime * Time.timeScale;
		Input.keyDown = key;
		// The copy lets an Update add objects without breaking the loop, and activeSelf is read at
		// each object's turn. An object deactivated earlier in the same frame is therefore
		// skipped.
		foreach (var go in objects.ToArray())
			if (go.activeSelf) go.SendMessage("Update");
		// Clearing the key stops one press from repeating in later frames.
		Input.keyDown = KeyCode.None;
	}
}

/// <summary>
/// The garage and the race, wired as their scenes are.
/// </summary>
public static class Scenes
{
	public static Scene Garage()
	{
		var s = new Scene();
		var garage = s.Add("Garage").AddComponent<BIKESelection>();
		// Only the first mesh starts active, and the high score object is the only one given a
		// Text.
		garage.BIKEMeshObjs = new[] { s.Add("Bike1Mesh"), s.Add("Bike2Mesh", false), s.Add("Bike3Mesh", false) };
		garage.Infromationfirst = s.Add("Info1");
		garage.InfromationSecond = s.Add("Info2");
		garage.InfromationThird = s.Add("Info3");
		garage.Imagefirst = s.Add("Image1");
		garage.Imagesecond = s.Add("Image2");
		garage.Imagethird = s.Add("Image3");
		garage.StartBuuton = s.Add("StartButton");
		garage.lockedButon = s.Add("LockedButton");
		garage.HighScore = s.Add("HighScore");
		garage.HighScore.AddComponent<Text>();
		return s;
	}

	public static Scene Race()
	{
		var s = new Scene();
		var race = s.Add("Race").AddComponent<CarInstianate>();
		race.playerBIKEs1 = Bike(s, "Bike1", 0.8f);
		race.playerBIKEs2 = Bike(s, "Bike2", 1.2f);
		race.playerBIKEs3 = Bike(s, "Bike3", 1.5f);
		race.camera1 = Camera(s, "Camera1");
		race.camera2 = Camera(s, "Camera2");
		race.camera3 = Camera(s, "Camera3");
		race.PausePanel = s.Add("PausePanel", false);
		race.PauseButton = s.Add("PauseButton");
		race.GasPadel = s.Add("GasPedal").AddComponent<Image>();
		race.BrakeAndReverse = s.Add("BrakePedal").AddComponent<Image>();
		race.ScoreText = s.Add("ScoreText");
		race.ScoreText.AddComponent<Text>().text = "0";
		return s;
	}

	static GameObject Bike(Scene s, string name, float speed)
	{
		var bike = s.Add(name);
		bike.AddComponent<AniamtionSpeed>().animatSpeed = speed;
		var animation = bike.AddComponent<Animation>();
		animation.AddClip("Ride");
		animation.AddClip("Lean");
		return bike;
	}

	static GameObject Camera(Scene s, string name)
	{
		var camera = s.Add(name);
		// Every camera rests at (0, 2, -6) and shakes for 0.25 s.
		camera.GetComponent<Transform>().localPosition = new Vector3(0, 2, -6);
		camera.AddComponent<CameraShake>().shakeDuration = 0.25f;
		return camera;
	}
}
