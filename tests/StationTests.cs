/*
 * Tests scene components against a fresh scene that the constructor builds before every test: a
 * main camera, a route manager holding two named materials, a station with a renderer and a
 * TrainStation, and global rules that point at that station. Each test adds the component it
 * checks and advances the simulation with Application.Play for a set number of seconds. It then
 * asserts on active flags, transforms, material identity, colours or captured console output.
 */
using System.IO;
using UnityEngine;
using Xunit;

// The scene is static, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StationTests
{
    /// <summary>
    /// Tests compare these with Assert.Same, so they pass only when the station's renderer holds
    /// these exact instances.
    /// </summary>
    readonly Material defaultMaterial = new Material { name = "Default" };
    readonly Material nonOccupyingMaterial = new Material { name = "NonOccupying" };
    readonly GameObject station;
    readonly GameObject camera;

    /// <summary>
    /// xUnit makes a new instance for each test, so NewScene runs first every time and no test sees
    /// objects left by another.
    /// </summary>
    public StationTests()
    {
        Application.NewScene();
        camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>();
        RouteManager routes = new GameObject("Routes").AddComponent<RouteManager>();
        routes.defaultRouteMaterial = defaultMaterial;
        routes.nonOccupyingRouteMaterial = nonOccupyingMaterial;
        station = new GameObject("Station");
        station.AddComponent<Renderer>();
        station.AddComponent<TrainStation>();
        new GameObject("Rules").AddComponent<Level01GlobalRules>().tempFeedbackTrainStation = station;
    }

    [Fact]
    public void CheckCameraSwitchesFingerButtonBorderAndStationWithTheCameraBox()
    {
        GameObject finger = new GameObject("Finger"), button = new GameObject("Button"), border = new GameObject("Border");
        CheckCamera check = new GameObject("Check").AddComponent<CheckCamera>();
        check.Finger = finger;
        check.Button = button;
        check.Border = border.transform;
        // Both cases keep the camera at x 550 and y 40. At z -180 the finger shows, the button
        // hides, the border width is 1 and the station takes the default material. At z -220 each
        // of these flips, with width 2 and the non-occupying material.
        foreach ((float z, bool inside, float width, Material material) in new[] { (-180f, true, 1f, defaultMaterial), (-220f, false, 2f, nonOccupyingMaterial) })
        {
            camera.transform.position = new Vector3(550, 40, z);
            // One 0.02-second step lets the components react to the moved camera before the
            // asserts.
            Application.Play(0.02f);
            Assert.Equal(inside, finger.activeSelf);
            Assert.Equal(!inside, button.activeSelf);
            Assert.Equal(new Vector3(width, 1, 1), border.transform.localScale);
            Assert.Same(material, station.renderer.material);
        }
    }

    [Fact]
    public void SetStationColorGivesTheStationTheNonOccupyingMaterial()
    {
        new GameObject("Setter").AddComponent<SetStationColor>();
        // A single short step is enough for the setter to run before the check.
        Application.Play(0.02f);
        Assert.Same(nonOccupyingMaterial, station.renderer.material);
    }

    [Fact]
    public void FadeOutInSitsBeforeTheCameraThenFadesAndRemovesItself()
    {
        // With the camera at z 3, a local z of 0.4 under it gives the world z of 3.4 checked
        // below.
        camera.transform.position = new Vector3(1, 2, 3);
        GameObject fadeOut = new GameObject("Fade Out"), fadeIn = new GameObject("Fade In");
        fadeOut.AddComponent<Renderer>();
        fadeIn.AddComponent<Renderer>();
        FadeOutIn fade = new GameObject("Fade").AddComponent<FadeOutIn>();
        fade._fadeOutObject = fadeOut;
        fade._fadeInObject = fadeIn;
        Application.Play(0.02f);
        Assert.Same(camera.transform, fade.transform.parent);
        Assert.Equal(0.4f, fade.transform.localPosition.z, 4);
        Assert.Equal(3.4f, fade.transform.position.z, 4);

        // At 6.1 s the fade-out renderer is white with zero alpha and the object still exists.
        // After 3.1 s more, 9.2 s in total, the fade-in renderer is black with zero alpha and the
        // object named Fade is gone.
        Application.Play(6.1f);
        Assert.Equal(new Color(1, 1, 1, 0), fadeOut.renderer.material.color);
        Assert.NotNull(GameObject.Find("Fade"));
        Application.Play(3.1f);
        Assert.Equal(new Color(0, 0, 0, 0), fadeIn.renderer.material.color);
        Assert.Null(GameObject.Find("Fade"));
    }

    [Fact]
    public void ScollWaveScrollsLeftAtATenthPerSecond()
    {
        GameObject wave = new GameObject("Wave");
        wave.AddComponent<Renderer>();
        wave.AddComponent<ScollWave>();
        Application.Play(2f);
        // Two seconds at 0.1 per second to the left gives an x offset of -0.2, compared to three
        // decimals.
        Assert.Equal(-0.2f, wave.renderer.material.mainTextureOffset.x, 3);
    }

    [Fact]
    public void DebugPerformanceFeedbackLogsTheActiveObjectCount()
    {
        // The count of 5 is Main Camera, Routes, Station, Rules and Feedback; this inactive object
        // must not be counted.
        new GameObject("Hidden").SetActiveRecursively(false);
        new GameObject("Feedback").AddComponent<DebugPerformanceFeedback>();
        StringWriter log = new StringWriter();
        // Console output is captured so the log line can be searched. The next SetOut restores
        // standard output with AutoFlush so later writes still appear.
        System.Console.SetOut(log);
        Application.Play(0.02f);
        System.Console.SetOut(new StreamWriter(System.Console.OpenStandardOutput()) { AutoFlush = true });
        Assert.Contains("number of game objects 5", log.ToString());
    }

    [Fact]
    public void SingletonBehaviorKeepsTheLastAwakeAndToDestroyClearsIt()
    {
        // No Play call follows, so sInstance must be set during AddComponent, and the second add
        // replaces the first.
        new GameObject("First").AddComponent<SingletonBehavior>();
        GameObject second = new GameObject("Second");
        SingletonBehavior last = second.AddComponent<SingletonBehavior>();
        Assert.Same(last, SingletonBehavior.sInstance);
        // Both the static and the component must be gone right after this call.
        last.ToDestroy();
        Assert.Null(SingletonBehavior.sInstance);
        Assert.Null(second.GetComponent<SingletonBehavior>());
    }
}
