/*
 * Sets per-layer cull distances on this camera at start; layers left at zero use its far clip
 * plane.
 */
using UnityEngine;


public class MainCam_LayerCullDistance : MonoBehaviour {
	
	
	void Start () {

	
	float [] distances = new float[ 32 ];

	distances[ 8 ] = 50;
	distances[ 9 ] = 700;
	distances[ 10 ] = 400;
	distances[ 11 ] = 500;
	distances[ 12 ] = 700;
	distances[ 17 ] = 200;


	// apply it to camera
	camera.layerCullDistances = distances;
	
	
	
	}
	
	

}
