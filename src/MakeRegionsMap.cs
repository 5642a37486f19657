/*
 * At startup, colors every pixel of the assigned texture by casting a ray straight down onto layer
 * 8 and reading how steep the surface it hits is. The result is then written as a PNG under the
 * project's data folder. Pixels map to world points 10 units apart, centered on the world origin.
 */
using UnityEngine;
using System.IO;

public class MakeRegionsMap : MonoBehaviour {
	
	public Texture2D texture;
	
	public string textureFilePath = "/ArtManagerment/Graphics/Terrain/Zones";
	
	void Start ()
	{	
		MakeRegions();
	}
	
	void MakeRegions ()
	{
		Color red = new Color(1f,0,0,1f);
		Color regular = new Color( 0f, 0, 0.2f, 1f );
		Color slope = new Color( 0.4f, 0.4f, 0.4f, 1f );
		Color mountains = new Color( 0.0f, 0.33f, 0.6f, 1f );
		Color hills = new Color( 0.0f, 0.66f, 0.8f, 1f );
		Color water = new Color( 0f, 1f,1f, 1f );
		for( int y = 0; y < texture.height; y++)
		{
			for( int x = 0; x < texture.width; x++ )
			{
				
				int layerMask = 1<<8;
				RaycastHit hit;
				// Integer halving centers the grid: a 256-wide texture maps x 0 to world x -1280
				// and x 255 to 1270. Rays start at height 1600 and reach 2000 units, down to y
				// -400.
				Vector3 rayPos = new Vector3( ( x - ( texture.width / 2 ) ) * 10, 1600, ( y - ( texture.height / 2 ) ) * 10 );
				
				if( Physics.Raycast( rayPos, -Vector3.up, out hit, 2000, layerMask ) )
				{
					// A normal with y above 0.99 is nearly flat and gets the water color, above
					// 0.8 the slope color, and anything steeper the regular color. A ray that hits
					// nothing leaves a red pixel.
					if( hit.normal.y > 0.99f )
					{
						texture.SetPixel( x, y, water );
					}else
					if( hit.normal.y > 0.8f )
					{
						texture.SetPixel( x, y, slope );
					}else
					{
						texture.SetPixel( x, y, regular );					
					}
					
				}else
				{
					texture.SetPixel( x, y, red );
				}
				
			}
		}
		// Apply uploads the SetPixel changes, and EncodeToPNG below needs the texture to be
		// readable.
		texture.Apply();
		
			if (!Directory.Exists (Application.dataPath + textureFilePath))
			{
				Debug.Log( "no data path" );
			}
		
			if (!Directory.Exists (Application.dataPath + textureFilePath))
			{
				Directory.CreateDirectory (Application.dataPath + textureFilePath);
			}
 
			FileStream outFile = new FileStream (Application.dataPath + textureFilePath + "/TerrainZones.png", FileMode.Create);
			BinaryWriter bw = new BinaryWriter( outFile );
			bw.Write( texture.EncodeToPNG() );
			bw.Close();
			outFile.Close();
		
		
	}
	
}
