// The start: the Unity player's part. It builds the three scenes as their scene files would hold them,
// inspector values set in code, plays each on the engine stand-in and logs what its screen shows.
using System.IO;
using UnityEngine;

// 1. Terrain: flat ground, ground tilted about 10 and about 45 degrees, on layer 8; sea around them.
float[] groundX = { -100, 0, 100 }, tilt = { 0, 10, 45 };
// Three boxes 60 units wide in x and z, centred at x -100, 0 and 100, so they cover -130 to -70,
// -30 to 30 and 70 to 130, with gaps between; only layer 8 is set here.
for (int i = 0; i < 3; i++)
{
    GameObject ground = new GameObject("Ground") { layer = 8 };
    ground.AddComponent<BoxCollider>();
    ground.transform.position = new Vector3(groundX[i], 0, 0);
    ground.transform.localScale = new Vector3(60, 1, 60);
    // Half the tilt in radians, since a rotation by angle a about z is the quaternion (0, 0, sin
    // a/2, cos a/2); for 45 degrees, half is 0.393, giving z 0.383 and w 0.924.
    float half = tilt[i] * System.MathF.PI / 360;
    ground.transform.rotation = new Quaternion(0, 0, System.MathF.Sin(half), System.MathF.Cos(half));
}
Texture2D map = new Texture2D(64, 64);
GameObject regions = new GameObject("Regions");
// Both components share one texture, and each wakes as soon as it is added because the object is
// active.
regions.AddComponent<MakeRegionsMap>().texture = map;
regions.AddComponent<TerrainGrid>().zonesMap = map;
// One 0.02 s frame: Start and then FixedUpdate, Update and LateUpdate run once over the active
// objects' components, in the order they were added.
Application.Play(0.02f);

// Prefab leaves these inactive, so components added to them are not woken and frames skip them.
GameObject[] arts = { Prefab("RegularArt"), Prefab("OceanArt"), Prefab("InlandArt"), Prefab("MountainArt") };
GameObject template = Prefab("Spawner");
ZoneVariety zone = template.AddComponent<ZoneVariety>();
(zone.RegularArt, zone.OceanArt, zone.InlandArt, zone.MountainArt) = (arts[0], arts[1], arts[2], arts[3]);
// At x -250 a spawner lies outside all three ground boxes, whose nearest edge is at -130.
foreach (float x in new[] { -100, 0, 100, -250 })
{
    // The clone copies the template's inactive state, so its ZoneVariety is woken only by the next
    // line, after the clone stands at its x.
    GameObject spawner = (GameObject)Object.Instantiate(template, new Vector3(x, 0, 0), Quaternion.identity);
    spawner.SetActiveRecursively(true);
    // Only active objects are listed, so art that the spawner attached but left inactive is not
    // logged.
    foreach (GameObject art in Object.FindObjectsOfType(typeof(GameObject)))
        if (art.transform.parent == spawner.transform) Debug.Log("Spawner at x " + x + ": " + art.name);
}

Directory.CreateDirectory("Assets/Captured");
CameraCapture capture = new GameObject("Capture").AddComponent<CameraCapture>();
capture.Prefabs = arts;
capture.Locator = new GameObject("Locator");
// 500 frames of 0.02 s, or fewer if a script calls Application.Quit.
Application.Play(10);
// Lists every PNG anywhere under Assets, not only those in Captured.
foreach (string file in Directory.GetFiles("Assets", "*.png", SearchOption.AllDirectories)) Debug.Log("Wrote " + file);

// 2. Station: the station's colour alone, then the camera check inside and outside its box, the fades,
// the wave and the object count.
Application.NewScene();
GameObject camera = new GameObject("Main Camera");
camera.AddComponent<Camera>();
RouteManager routes = new GameObject("Routes").AddComponent<RouteManager>();
routes.defaultRouteMaterial = new Material { name = "default route" };
routes.nonOccupyingRouteMaterial = new Material { name = "non-occupying route" };
GameObject station = new GameObject("Station");
station.AddComponent<Renderer>();
station.AddComponent<TrainStation>();
new GameObject("Rules").AddComponent<Level01GlobalRules>().tempFeedbackTrainStation = station;
SetStationColor stationColor = new GameObject("Station Color").AddComponent<SetStationColor>();
Application.Play(0.02f);
// A renderer with no material set makes a blank one with no name, so a name here is one that
// SetStationColor's frame assigned.
Debug.Log("Station alone: " + station.renderer.material.name);
// Removed at once, so later frames no longer run it.
Object.Destroy(stationColor);

GameObject finger = new GameObject("Finger"), button = new GameObject("Button"), border = new GameObject("Border");
CheckCamera check = new GameObject("Check").AddComponent<CheckCamera>();
(check.Finger, check.Button, check.Border) = (finger, button, border.transform);
foreach (float z in new[] { -180, -300 })
{
    camera.transform.position = new Vector3(550, 40, z);
    Application.Play(0.02f);
    Debug.Log("Camera at z " + z + ": finger " + finger.activeSelf + ", button " + button.activeSelf
        + ", border " + border.transform.localScale.x + ", station " + station.renderer.material.name);
}

GameObject fadeOut = new GameObject("Fade Out"), fadeIn = new GameObject("Fade In"), wave = new GameObject("Wave");
foreach (GameObject shown in new[] { fadeOut, fadeIn, wave }) shown.AddComponent<Renderer>();
FadeOutIn fade = new GameObject("Fade").AddComponent<FadeOutIn>();
(fade._fadeOutObject, fade._fadeInObject) = (fadeOut, fadeIn);
wave.AddComponent<ScollWave>();
new GameObject("Feedback").AddComponent<DebugPerformanceFeedback>();
Application.Play(10);
// Find also gives null for an object that is inactive, not only for one that is destroyed.
Debug.Log("Fades done: " + (GameObject.Find("Fade") == null) + ", fade-in alpha " + fadeIn.renderer.material.color.a
    + ", wave offset " + wave.renderer.material.mainTextureOffset.x);

// 3. Player: the saved state, the calls the game's other scripts make, a pause and a resume.
Application.NewScene();
PlayerController player = new GameObject("Player").AddComponent<PlayerController>();
Application.Play(0.1f);
// Instantiate names a copy after its original plus "(Clone)".
Debug.Log("Opening shown: " + (GameObject.Find("Opening(Clone)") != null) + ", coins " + player.GetCoin());
PlayerController.RemoveCoin(1);
player.EngagedList[player.GetCollectionCount()] = true;
player.OnApplicationPause(true);
player.OnApplicationPause(false);
Application.Play(0.1f);
PlayerController.AddPoint(10);
Debug.Log("Coins " + player.GetCoin() + ", points " + player.Point + ", collection " + player.GetCollectionRate()
    + ", honor " + player.GetHonor() + ", room " + player.GetCurrentRoomIndex());

// An inactive object left in the scene: Find and FindObjectsOfType pass over it, and its copies
// start inactive too.
static GameObject Prefab(string name)
{
    GameObject prefab = new GameObject(name);
    prefab.SetActiveRecursively(false);
    return prefab;
}
