/*
 * On Awake, spawns one art prefab at this object's position and parents it here. Random.Range with
 * ints excludes the maximum, so one time in four RegularArt is used outright. Otherwise
 * TerrainGrid's zone for this position picks the prefab, and any zone not listed falls back to
 * RegularArt.
 */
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
		GameObject objectToInstantiate;
		if( Random.Range( 0 , 4 ) == 0 )
		{
			objectToInstantiate = Instantiate( RegularArt, transform.position, Quaternion.identity ) as GameObject;
		}else
		{
			switch( TerrainGrid.GetTerrainZone( transform.position ) )
			{
			case TerrainGrid.TerrainType.Ocean:
				objectToInstantiate = Instantiate( OceanArt, transform.position, Quaternion.identity ) as GameObject;
				break;
			case TerrainGrid.TerrainType.Lake:
				objectToInstantiate = Instantiate( InlandArt, transform.position, Quaternion.identity ) as GameObject;
				break;
			case TerrainGrid.TerrainType.Mountain:
				objectToInstantiate = Instantiate( MountainArt, transform.position, Quaternion.identity ) as GameObject;
				break;
			default: //regular
				objectToInstantiate = Instantiate( RegularArt, transform.position, Quaternion.identity ) as GameObject;
				break;
			}			
		}
			
		if( objectToInstantiate != null )
		{
			// Parenting keeps the art's world position and makes it move and be destroyed along
			// with this object.
			objectToInstantiate.transform.parent = transform;
		}

	}
}
