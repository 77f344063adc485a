/*
 * Lets the player paint one car body with three shared red, green and blue sliders. On enable it
 * fades the colour panel in, reads the saved channels from PlayerPrefs (0.8, 0, 0 when none are
 * saved) and puts them on both the sliders and the body. Each Update copies the slider values into
 * the body's colour. On disable it saves the values from the last Update and hides the panel at
 * once. The sliders are looked up only in OnEnable, so Update depends on OnEnable having run
 * first.
 */
using UnityEngine;


public class CarColorFerrari : MonoBehaviour {
	
	public GameObject containerColors;	

	public GameObject redUIScrollbarGo;
	private UIScrollBar redUIScrollbar;	
	public GameObject greenUIScrollbarGo;
	private UIScrollBar greenUIScrollbar;
	public GameObject blueUIScrollbarGo;
	private UIScrollBar blueUIScrollbar;
	
	public bool dev;
	
	private float redColorFerrari;
	private float greenColorFerrari;
	private float blueColorFerrari;
	private float redColorFerrariPrefs;
	private float greenColorFerrariPrefs;
	private float blueColorFerrariPrefs;

	
	
	
	
	void OnEnable () {

		TweenAlpha.Begin(containerColors, 0.2f, 1);
		
		redUIScrollbar = redUIScrollbarGo.GetComponent<UIScrollBar>();		
		greenUIScrollbar = greenUIScrollbarGo.GetComponent<UIScrollBar>();		
		blueUIScrollbar = blueUIScrollbarGo.GetComponent<UIScrollBar>();

		redColorFerrariPrefs = PlayerPrefs.GetFloat("redColorFerrari", 0.8f);	
		greenColorFerrariPrefs = PlayerPrefs.GetFloat("greenColorFerrari", 0);	
		blueColorFerrariPrefs = PlayerPrefs.GetFloat("blueColorFerrari", 0);	

		
		redColorFerrari = redColorFerrariPrefs;		
		greenColorFerrari = greenColorFerrariPrefs;		
		blueColorFerrari = blueColorFerrariPrefs;
		
		
		redUIScrollbar.value = redColorFerrariPrefs;		
		greenUIScrollbar.value = greenColorFerrariPrefs;		
		blueUIScrollbar.value = blueColorFerrariPrefs;
		
		
		// material is this renderer's own copy, so only this body changes, not others that share
		// the material.
		renderer.material.color  = new Color (redColorFerrariPrefs, greenColorFerrariPrefs, blueColorFerrariPrefs);	
		
		
	}

	
	
	void Update () {
		
	// The same three sliders are given to every paint script, so whichever script is enabled takes
	// over their values.
	redColorFerrari = redUIScrollbar.value;	
	greenColorFerrari = greenUIScrollbar.value;	
	blueColorFerrari = blueUIScrollbar.value;
	
		// With dev set, the shared material is painted instead, which changes every renderer using
		// it and leaves this body's own material as OnEnable left it.
		if(dev == false){	
		renderer.material.color  = new Color(redColorFerrari, greenColorFerrari, blueColorFerrari);
		}else{
		renderer.sharedMaterial.color  = new Color(redColorFerrari, greenColorFerrari, blueColorFerrari);
		}	
		
	}
	
	
	void OnDisable () {
		// Writes what Update last read, so a slider move that no Update has seen yet is not saved.
		PlayerPrefs.SetFloat ("redColorFerrari", redColorFerrari);		
		PlayerPrefs.SetFloat ("greenColorFerrari", greenColorFerrari);		
		PlayerPrefs.SetFloat ("blueColorFerrari", blueColorFerrari);	
		
		if(containerColors != null){
		TweenAlpha.Begin(containerColors, 0, 0);
		}
 
	}


}
