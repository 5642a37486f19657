using UnityEngine;

public class ZoneVariety : MonoBehaviour {
	
	public GameObject RegularArt;
	public GameObject OceanArt;
	public GameObject InlandArt;
	public GameObject MountainArt;
	
	void Awake ()
	{
		SetObject();
	}
	
	void SetObject ()
	{
		GameObject objectToInstanciate;
		// Random.Range over ints excludes the upper bound, so a quarter of spawns use RegularArt
		// whatever the zone.
		if( Random.Range( 0 , 4 ) == 0 )
		{
			objectToInstanciate = Instantiate( RegularArt, transform.position, Quaternion.identity ) as GameObject;
		}else
		{
			switch( TerrainGrid.GetTerrainZone( transform.position ) )
			{
			case TerrainGrid.TerrainType.Ocean:
				objectToInstanciate = Instantiate( OceanArt, transform.position, Quaternion.identity ) as GameObject;
				break;
			case TerrainGrid.TerrainType.Lake:
				objectToInstanciate = Instantiate( InlandArt, transform.position, Quaternion.identity ) as GameObject;
				break;
			case TerrainGrid.TerrainType.Mountain:
				objectToInstanciate = Instantiate( MountainArt, transform.position, Quaternion.identity ) as GameObject;
				break;
			// Zone types without a case also get RegularArt.
			default: //regular
				objectToInstanciate = Instantiate( RegularArt, transform.position, Quaternion.identity ) as GameObject;
				break;
			}			
		}
			
		if( objectToInstanciate != null )
		{
			// Parented so the art moves and is destroyed with this object.
			objectToInstanciate.transform.parent = transform;
		}

	}
}
