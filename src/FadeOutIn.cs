/*
 * Places this object just in front of the main camera and runs a chained iTween color fade. One
 * object fades to transparent white while another fades to opaque white, then that second object
 * fades to transparent black, and finally this GameObject is destroyed. iTween calls the next step
 * by its method-name string on this GameObject, so renaming either handler breaks the chain.
 */
using UnityEngine;
using System.Collections;

public class FadeOutIn : MonoBehaviour {
	public GameObject _fadeOutObject ;
	public GameObject _fadeInObject ;

	public float _fadeOutTime = 3f;
	public float _fadeInTime = 6f;
	public float _finalFadeOutTime = 3f;

	void Start () {
		Transform camera = GameObject.Find( "Main Camera" ).transform;
		transform.position = camera.position;
		transform.rotation = camera.rotation;
		// Translate moves along the camera's own forward axis, 0.1 past the near clip plane so the
		// fade objects are drawn. Parenting afterwards keeps that offset as the camera moves.
		transform.Translate( 0, 0, 
			camera.camera.nearClipPlane + 0.1f );
		transform.parent = camera;

		iTween.ColorTo( _fadeOutObject, new Color( 1f,1f,1f, 0f), _fadeOutTime );

		Hashtable settings = new Hashtable();
		settings.Add( "color", new Color( 1f,1f,1f, 1f));
		settings.Add( "time", _fadeInTime);
		settings.Add( "oncompletetarget", gameObject);
		settings.Add( "oncomplete", "FadeWhiteComplete");
		iTween.ColorTo( _fadeInObject, settings );
	}

	public void FadeWhiteComplete () {
		Hashtable settings = new Hashtable();
		settings.Add( "color", new Color( 0f,0f,0f, 0f));
		settings.Add( "time", _finalFadeOutTime);
		settings.Add( "oncompletetarget", gameObject);
		settings.Add( "oncomplete", "FadeComplete");
		iTween.ColorTo( _fadeInObject, settings );
	}

	public void FadeComplete () {
		Destroy( gameObject );
	}
}
