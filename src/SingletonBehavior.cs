/*
 * sInstance holds the last-awakened instance; ToDestroy clears it and removes the component.
 */
using UnityEngine;

public class SingletonBehavior : MonoBehaviour {

	public static SingletonBehavior sInstance;
	
	public virtual void Awake()
	{
		sInstance = this;
	}

	public void ToDestroy()
	{
		sInstance = null;
		Destroy ( this );
	}

}
