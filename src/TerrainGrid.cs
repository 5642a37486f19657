using UnityEngine;

/// <summary>
/// Reads the zones map that MakeRegionsMap bakes (TerrainZones.png) back into terrain types.
/// </summary>
public class TerrainGrid : MonoBehaviour {

	public enum TerrainType { Regular, Slope, Hills, Mountain, Lake, Ocean }

	public Texture2D zonesMap;

	static TerrainGrid sInstance;

	// MakeRegionsMap's colours in the order of TerrainType: regular, slope, hills, mountains, water
	// for Lake, and red, where its ray found no ground, for Ocean.
	static readonly Color[] sZoneColors = {
		new Color( 0f, 0, 0.2f, 1f ), new Color( 0.4f, 0.4f, 0.4f, 1f ), new Color( 0.0f, 0.66f, 0.8f, 1f ),
		new Color( 0.0f, 0.33f, 0.6f, 1f ), new Color( 0f, 1f, 1f, 1f ), new Color( 1f, 0, 0, 1f ),
	};

	void Awake ()
	{
		sInstance = this;
	}

	/// <summary>
	/// MakeRegionsMap's grid reversed: pixels are 10 world units apart and centred on the origin. The
	/// pixel's nearest zone colour gives the type.
	/// </summary>
	public static TerrainType GetTerrainZone (Vector3 position)
	{
		Texture2D map = sInstance.zonesMap;
		Color pixel = map.GetPixel( Mathf.RoundToInt( position.x / 10 ) + map.width / 2, Mathf.RoundToInt( position.z / 10 ) + map.height / 2 );
		int nearest = 0;
		for( int i = 1; i < sZoneColors.Length; i++ )
		{
			if( Distance( sZoneColors[i], pixel ) < Distance( sZoneColors[nearest], pixel ) )
			{
				nearest = i;
			}
		}
		return (TerrainType)nearest;
	}

	static float Distance (Color a, Color b)
	{
		return ( a.r - b.r ) * ( a.r - b.r ) + ( a.g - b.g ) * ( a.g - b.g ) + ( a.b - b.b ) * ( a.b - b.b );
	}
}
