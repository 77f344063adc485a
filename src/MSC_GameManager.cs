/*
 * Toggles a rear-view mirror overlay with B and the map camera with M; the overlay starts from the
 * saved preference, where 1 or no stored value means on.
 */
using UnityEngine;


public class MSC_GameManager : Photon.MonoBehaviour {
	
	public Camera mapCamera;
	
	public Texture2D RearViewMirror;
	
	private float mirrorCenterFactor = 0.35f;
	private float mirrorTopFactor = 0.01f;
	private float mirrorWidthFactor = 0.355f;
	private float mirrorHeightFactor = 0.22f;
	
	private bool renderMirrorTex = true;
	private int renderMirrorPref;
	
	private Rect RearViewMirror_ScreenRect;

 
	void Awake () {
	
		mapCamera.enabled = false;
		
		renderMirrorPref = PlayerPrefs.GetInt("renderMirrorPref", 1);	
	
		if(renderMirrorPref == 1){	
		renderMirrorTex = true;
		}else{
		renderMirrorTex = false;
		}
		
		
	}
	
	
	
	
	void Update () {
	
	
		if (Input.GetKeyUp(KeyCode.B)){
		renderMirrorTex = !renderMirrorTex;
		}

		
		if (renderMirrorTex == true){
	  	// Recomputed each frame so it follows resolution changes; at 1280x720 this gives x 416, y
	  	// 7.2, width 454.4 and height 158.4.
	  	RearViewMirror_ScreenRect = new Rect((Screen.width/2)-(Screen.width*mirrorCenterFactor/2), Screen.height*mirrorTopFactor, Screen.width*mirrorWidthFactor, Screen.height*mirrorHeightFactor);
		}else{
	  	// A zero-size rect makes OnGUI draw nothing.
	  	RearViewMirror_ScreenRect = new Rect(0, 0, 0, 0);	
		}
		
		
		
		if (Input.GetKeyUp(KeyCode.M)){
		mapCamera.enabled = !mapCamera.enabled;
		}
		
		
		
		
	}
	
	
	
	
	
	
	void OnGUI () {
 		GUI.DrawTexture(RearViewMirror_ScreenRect, RearViewMirror);


	}
}
