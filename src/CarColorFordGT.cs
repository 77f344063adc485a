/*
 * Paints one car body from three shared sliders and works the same way as the other paint scripts,
 * with its own PlayerPrefs keys and a default of (0.1, 0.25, 0.6). OnEnable shows the panel, loads
 * the saved or default colour onto the sliders and the body, and caches the slider components.
 * Update then follows the sliders every frame. OnDisable saves the colour and hides the panel,
 * with a zero duration so that it disappears at once.
 */
using UnityEngine;


public class CarColorFordGT : MonoBehaviour {
	
	public GameObject containerColors;	

	public GameObject redUIScrollbarGo;
	private UIScrollBar redUIScrollbar;	
	public GameObject greenUIScrollbarGo;
	private UIScrollBar greenUIScrollbar;
	public GameObject blueUIScrollbarGo;
	private UIScrollBar blueUIScrollbar;
	
	public bool dev;
	
	private float redColorFordGT;
	private float greenColorFordGT;
	private float blueColorFordGT;
	private float redColorFordGTPrefs;
	private float greenColorFordGTPrefs;
	private float blueColorFordGTPrefs;

	
	
	
	
	void OnEnable () {

		TweenAlpha.Begin(containerColors, 0.2f, 1);
		
		redUIScrollbar = redUIScrollbarGo.GetComponent<UIScrollBar>();		
		greenUIScrollbar = greenUIScrollbarGo.GetComponent<UIScrollBar>();		
		blueUIScrollbar = blueUIScrollbarGo.GetComponent<UIScrollBar>();

		// The second argument is used only when the key was never saved. The first enable gives
		// (0.1, 0.25, 0.6), and later enables give whatever OnDisable last stored.
		redColorFordGTPrefs = PlayerPrefs.GetFloat("redColorFordGT", 0.1f);	
		greenColorFordGTPrefs = PlayerPrefs.GetFloat("greenColorFordGT", 0.25f);	
		blueColorFordGTPrefs = PlayerPrefs.GetFloat("blueColorFordGT", 0.6f);	

		
		redColorFordGT = redColorFordGTPrefs;		
		greenColorFordGT = greenColorFordGTPrefs;		
		blueColorFordGT = blueColorFordGTPrefs;
		
		
		// Setting the sliders here makes the first Update read back this same colour instead of
		// the previous car's values.
		redUIScrollbar.value = redColorFordGTPrefs;		
		greenUIScrollbar.value = greenColorFordGTPrefs;		
		blueUIScrollbar.value = blueColorFordGTPrefs;
		
		
		renderer.material.color  = new Color (redColorFordGTPrefs, greenColorFordGTPrefs, blueColorFordGTPrefs);	
		
		
	}

	
	
	void Update () {
		
	redColorFordGT = redUIScrollbar.value;	
	greenColorFordGT = greenUIScrollbar.value;	
	blueColorFordGT = blueUIScrollbar.value;
	
		// dev switches the target to sharedMaterial, which every renderer using that material
		// sees.
		if(dev == false){	
		renderer.material.color  = new Color(redColorFordGT, greenColorFordGT, blueColorFordGT);
		}else{
		renderer.sharedMaterial.color  = new Color(redColorFordGT, greenColorFordGT, blueColorFordGT);
		}	
		
	}
	
	
	void OnDisable () {
		// These keys are what the next OnEnable reads, so leaving the car and coming back keeps
		// the colour.
		PlayerPrefs.SetFloat ("redColorFordGT", redColorFordGT);		
		PlayerPrefs.SetFloat ("greenColorFordGT", greenColorFordGT);		
		PlayerPrefs.SetFloat ("blueColorFordGT", blueColorFordGT);	
		
		if(containerColors != null){
		TweenAlpha.Begin(containerColors, 0, 0);
		}
 
	}


}
