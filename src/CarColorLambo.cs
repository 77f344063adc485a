/*
 * Drives this object's material color from three scrollbars and keeps the chosen tint in
 * PlayerPrefs under this car's keys. OnEnable loads the saved channels or fixed fallbacks, writes
 * them to the scrollbars and the material, and fades the color panel in over 0.2 s. Update copies
 * the scrollbar values into the color each frame. OnDisable saves them and hides the panel
 * instantly.
 */
using UnityEngine;


public class CarColorLambo : MonoBehaviour {
	
	public GameObject containerColors;	

	public GameObject redUIScrollbarGo;
	private UIScrollBar redUIScrollbar;	
	public GameObject greenUIScrollbarGo;
	private UIScrollBar greenUIScrollbar;
	public GameObject blueUIScrollbarGo;
	private UIScrollBar blueUIScrollbar;
	
	/// <summary>
	/// When true, Update writes sharedMaterial, which recolors every renderer that uses the
	/// material asset; otherwise only this renderer's own material instance changes.
	/// </summary>
	public bool dev;
	
	private float redColorLambo;
	private float greenColorLambo;
	private float blueColorLambo;
	private float redColorLamboPrefs;
	private float greenColorLamboPrefs;
	private float blueColorLamboPrefs;

	
	
	
	
	void OnEnable () {

		TweenAlpha.Begin(containerColors, 0.2f, 1);
		
		redUIScrollbar = redUIScrollbarGo.GetComponent<UIScrollBar>();		
		greenUIScrollbar = greenUIScrollbarGo.GetComponent<UIScrollBar>();		
		blueUIScrollbar = blueUIScrollbarGo.GetComponent<UIScrollBar>();

		redColorLamboPrefs = PlayerPrefs.GetFloat("redColorLambo", 0.77f);	
		greenColorLamboPrefs = PlayerPrefs.GetFloat("greenColorLambo", 0.5f);	
		blueColorLamboPrefs = PlayerPrefs.GetFloat("blueColorLambo", 0.04f);	

		
		// Seeding these lets OnDisable save the loaded tint even if it runs before any Update.
		redColorLambo = redColorLamboPrefs;		
		greenColorLambo = greenColorLamboPrefs;		
		blueColorLambo = blueColorLamboPrefs;
		
		
		redUIScrollbar.value = redColorLamboPrefs;		
		greenUIScrollbar.value = greenColorLamboPrefs;		
		blueUIScrollbar.value = blueColorLamboPrefs;
		
		
		renderer.material.color  = new Color (redColorLamboPrefs, greenColorLamboPrefs, blueColorLamboPrefs);	
		
		
	}

	
	
	void Update () {
		
	redColorLambo = redUIScrollbar.value;	
	greenColorLambo = greenUIScrollbar.value;	
	blueColorLambo = blueUIScrollbar.value;
	
		if(dev == false){	
		renderer.material.color  = new Color(redColorLambo, greenColorLambo, blueColorLambo);
		}else{
		renderer.sharedMaterial.color  = new Color(redColorLambo, greenColorLambo, blueColorLambo);
		}	
		
	}
	
	
	void OnDisable () {
		PlayerPrefs.SetFloat ("redColorLambo", redColorLambo);		
		PlayerPrefs.SetFloat ("greenColorLambo", greenColorLambo);		
		PlayerPrefs.SetFloat ("blueColorLambo", blueColorLambo);	
		
		if(containerColors != null){
		TweenAlpha.Begin(containerColors, 0, 0);
		}
 
	}


}
