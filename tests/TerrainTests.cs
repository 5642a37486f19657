/*
 * Tests terrain tools against three 5 by 5 box grounds on layer 8 at x -30, 0 and 30, tilted 0, 10
 * and 45 degrees about z. A single 16 by 16 texture is filled by MakeRegionsMap and read by
 * TerrainGrid as its zones map. The tests check its pixels, the PNG written under
 * Application.dataPath, which art ZoneVariety spawns at chosen x positions, and the files
 * CameraCapture writes.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class TerrainTests
{
    /// <summary>
    /// Both components hold this same texture, so the one that reads it sees whatever the other
    /// wrote.
    /// </summary>
    readonly Texture2D map = new Texture2D(16, 16);

    /// <summary>Flat ground, ground tilted 10 and 45 degrees about z, one pixel each, on layer 8; sea around them.</summary>
    public TerrainTests()
    {
        Application.NewScene();
        Ground(-30, 0);
        Ground(0, 10);
        Ground(30, 45);
        GameObject regions = new GameObject("Regions");
        regions.AddComponent<MakeRegionsMap>().texture = map;
        regions.AddComponent<TerrainGrid>().zonesMap = map;
    }

    static void Ground(float x, double degrees)
    {
        GameObject ground = new GameObject("Ground") { layer = 8 };
        ground.AddComponent<BoxCollider>();
        ground.transform.position = new Vector3(x, 0, 0);
        ground.transform.localScale = new Vector3(5, 1, 5);
        // A rotation of θ about z is the quaternion (0, 0, sin θ/2, cos θ/2), and degrees·π/360 is
        // θ/2 in radians. For 45 degrees that is 22.5 degrees, giving about (0, 0, 0.383, 0.924).
        double half = degrees * System.Math.PI / 360;
        ground.transform.rotation = new Quaternion(0, 0, (float)System.Math.Sin(half), (float)System.Math.Cos(half));
    }

    [Fact]
    public void MakeRegionsMapMarksWaterSlopeRegularAndRedAndWritesThePng()
    {
        // Clearing the folder first means the file check can only pass if this run wrote the PNG.
        if (Directory.Exists(Application.dataPath)) Directory.Delete(Application.dataPath, true);
        Application.Play(0.02f);
        Assert.Equal(new Color(0, 1, 1, 1), map.GetPixel(5, 8));
        Assert.Equal(new Color(0.4f, 0.4f, 0.4f, 1), map.GetPixel(8, 8));
        Assert.Equal(new Color(0, 0, 0.2f, 1), map.GetPixel(11, 8));
        Assert.Equal(new Color(1, 0, 0, 1), map.GetPixel(5, 7));
        Assert.True(File.Exists(Application.dataPath + "/ArtManagerment/Graphics/Terrain/Zones/TerrainZones.png"));
    }

    [Fact]
    public void ZoneVarietySpawnsArtForItsZoneUnderItself()
    {
        // The map is filled in this step, before any spawner reads it.
        Application.Play(0.02f);
        GameObject template = new GameObject("Spawner");
        // An inactive template does not run its own ZoneVariety; each clone is activated to spawn
        // once.
        template.SetActiveRecursively(false);
        ZoneVariety zone = template.AddComponent<ZoneVariety>();
        zone.RegularArt = new GameObject("RegularArt");
        zone.OceanArt = new GameObject("OceanArt");
        zone.InlandArt = new GameObject("InlandArt");
        zone.MountainArt = new GameObject("MountainArt");
        // Single throws unless each clone ends up with exactly one child.
        string[] ArtsAt(float x) => Enumerable.Range(0, 12).Select(i =>
        {
            GameObject spawner = (GameObject)GameObject.Instantiate(template, new Vector3(x, 0, 0), Quaternion.identity);
            spawner.SetActiveRecursively(true);
            return GameObject.FindObjectsOfType(typeof(GameObject)).Single(o => ((GameObject)o).transform.parent == spawner.transform).name;
        }).ToArray();

        // A quarter of the spawns take RegularArt whatever the zone.
        foreach ((float x, string art) in new[] { (-30f, "InlandArt(Clone)"), (-70f, "OceanArt(Clone)") })
        {
            string[] arts = ArtsAt(x);
            Assert.Contains(art, arts);
            Assert.Empty(arts.Except(new[] { art, "RegularArt(Clone)" }));
        }
    }

    [Fact]
    public void CameraCaptureSavesAPngPerPrefabThenQuits()
    {
        // Stale PNGs are removed so the existence checks prove this run saved them.
        Directory.CreateDirectory("Assets/Captured");
        File.Delete("Assets/Captured/Tree.png");
        File.Delete("Assets/Captured/Rock.png");
        GameObject tree = new GameObject("Tree"), rock = new GameObject("Rock");
        tree.SetActiveRecursively(false);
        rock.SetActiveRecursively(false);
        CameraCapture capture = new GameObject("Capture").AddComponent<CameraCapture>();
        capture.Prefabs = new[] { tree, rock };
        capture.Locator = new GameObject("Locator");
        // Play is allowed 10 seconds, but Time.time below 4 shows the capture stopped play early
        // after saving both images.
        Application.Play(10);
        Assert.True(File.Exists("Assets/Captured/Tree.png"));
        Assert.True(File.Exists("Assets/Captured/Rock.png"));
        Assert.True(Time.time < 4);
    }
}
