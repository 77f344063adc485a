/*
 * Binds three scrollbars to this renderer's color and keeps it in PlayerPrefs keys that differ
 * from the other car scripts' keys. Enabling restores the saved tint, or fixed values if none is
 * saved, into the working fields, the scrollbars and the material, and fades the color panel in.
 * Each frame, Update reads the scrollbars back into the color. Disabling stores the working values
 * and drops the panel's alpha to zero.
 */
using UnityEngine;


public class CarColorLambo2 : MonoBehaviour {
	
	public GameObject containerColors;	

	public GameObject redUIScrollbarGo;
	private UIScrollBar redUIScrollbar;	
	public GameObject greenUIScrollbarGo;
	private UIScrollBar greenUIScrollbar;
	public GameObject blueUIScrollbarGo;
	private UIScrollBar blueUIScrollbar;
	
	public bool dev;
	
	private float redColorLambo2;
	private float greenColorLambo2;
	private float blueColorLambo2;
	private float redColorLambo2Prefs;
	private float greenColorLambo2Prefs;
	private float blueColorLambo2Prefs;
	
	
	
	
	
	void OnEnable () {

		TweenAlpha.Begin(containerColors, 0.2f, 1);
		
		redUIScrollbar = redUIScrollbarGo.GetComponent<UIScrollBar>();		
		greenUIScrollbar = greenUIScrollbarGo.GetComponent<UIScrollBar>();		
		blueUIScrollbar = blueUIScrollbarGo.GetComponent<UIScrollBar>();
		redColorLambo2Prefs = PlayerPrefs.GetFloat("redColorLambo2", 0.12f);	
		greenColorLambo2Prefs = PlayerPrefs.GetFloat("greenColorLambo2", 0.14f);	
		blueColorLambo2Prefs = PlayerPrefs.GetFloat("blueColorLambo2", 0.15f);	
		
		redColorLambo2 = redColorLambo2Prefs;		
		greenColorLambo2 = greenColorLambo2Prefs;		
		blueColorLambo2 = blueColorLambo2Prefs;
		
		
		// The scrollbars are shared, so they must be reset here; otherwise the next Update would
		// apply whatever another car left in them.
		redUIScrollbar.value = redColorLambo2Prefs;		
		greenUIScrollbar.value = greenColorLambo2Prefs;		
		blueUIScrollbar.value = blueColorLambo2Prefs;
		
		
	renderer.material.color  = new Color (redColorLambo2Prefs, greenColorLambo2Prefs, blueColorLambo2Prefs);	
		
	}

	
	
	void Update () {
		
	redColorLambo2 = redUIScrollbar.value;	
	greenColorLambo2 = greenUIScrollbar.value;	
	blueColorLambo2 = blueUIScrollbar.value;
	
		if(dev == false){	
		renderer.material.color  = new Color(redColorLambo2, greenColorLambo2, blueColorLambo2);
		}else{
		renderer.sharedMaterial.color  = new Color(redColorLambo2, greenColorLambo2, blueColorLambo2);
		}	
		
	}
	
	
	void OnDisable () {
		PlayerPrefs.SetFloat ("redColorLambo2", redColorLambo2);		
		PlayerPrefs.SetFloat ("greenColorLambo2", greenColorLambo2);		
		PlayerPrefs.SetFloat ("blueColorLambo2", blueColorLambo2);	
		
		// Skips the fade when the panel is unassigned or already destroyed.
		if(containerColors != null){
		TweenAlpha.Begin(containerColors, 0, 0);
		}
 
	}


}
