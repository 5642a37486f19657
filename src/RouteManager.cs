/*
 * Publishes the last instance to wake, with its two route materials, through sInstance.
 */
using UnityEngine;

public class RouteManager : MonoBehaviour {

	public static RouteManager sInstance;

	public Material defaultRouteMaterial;
	public Material nonOccupyingRouteMaterial;

	void Awake ()
	{
		sInstance = this;
	}
}
