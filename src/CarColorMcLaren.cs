/*
 * Colors this object's material from three scrollbars, saving and restoring the tint with
 * PlayerPrefs under its own keys. OnEnable fades the color panel in, reads the saved channels or
 * fallbacks, and applies them to the fields, the scrollbars and the material in that order. Update
 * mirrors the scrollbar values into the color every frame. OnDisable stores the fields and hides
 * the panel.
 */
using UnityEngine;


public class CarColorMcLaren : MonoBehaviour {
	
	public GameObject containerColors;	

	public GameObject redUIScrollbarGo;
	private UIScrollBar redUIScrollbar;	
	public GameObject greenUIScrollbarGo;
	private UIScrollBar greenUIScrollbar;
	public GameObject blueUIScrollbarGo;
	private UIScrollBar blueUIScrollbar;
	
	public bool dev;

	private float redColorMcLaren;
	private float greenColorMcLaren;
	private float blueColorMcLaren;
	private float redColorMcLarenPrefs;
	private float greenColorMcLarenPrefs;
	private float blueColorMcLarenPrefs;
	
	
	
	
	
	void OnEnable () {

		TweenAlpha.Begin(containerColors, 0.2f, 1);
		
		redUIScrollbar = redUIScrollbarGo.GetComponent<UIScrollBar>();		
		greenUIScrollbar = greenUIScrollbarGo.GetComponent<UIScrollBar>();		
		blueUIScrollbar = blueUIScrollbarGo.GetComponent<UIScrollBar>();
		// The fallbacks apply only while no value has been saved under the key; after the first
		// disable, the stored tint is used.
		redColorMcLarenPrefs = PlayerPrefs.GetFloat("redColorMcLaren", 1);	
		greenColorMcLarenPrefs = PlayerPrefs.GetFloat("greenColorMcLaren", 0.39f);	
		blueColorMcLarenPrefs = PlayerPrefs.GetFloat("blueColorMcLaren", 0);	
		
		
		redColorMcLaren = redColorMcLarenPrefs;		
		greenColorMcLaren = greenColorMcLarenPrefs;		
		blueColorMcLaren = blueColorMcLarenPrefs;
		
		
		redUIScrollbar.value = redColorMcLarenPrefs;		
		greenUIScrollbar.value = greenColorMcLarenPrefs;		
		blueUIScrollbar.value = blueColorMcLarenPrefs;
		
		
		renderer.material.color  = new Color (redColorMcLarenPrefs, greenColorMcLarenPrefs, blueColorMcLarenPrefs);	
		
		
	}

	
	
	void Update () {
		
		
	redColorMcLaren = redUIScrollbar.value;	
	greenColorMcLaren = greenUIScrollbar.value;	
	blueColorMcLaren = blueUIScrollbar.value;
	
		// The default path changes a per-renderer copy of the material, whereas dev mode edits the
		// shared material asset that other renderers also use.
		if(dev == false){	
		renderer.material.color  = new Color(redColorMcLaren, greenColorMcLaren, blueColorMcLaren);
		}else{
		renderer.sharedMaterial.color  = new Color(redColorMcLaren, greenColorMcLaren, blueColorMcLaren);
		}	
		
	}
	
	
	void OnDisable () {
		PlayerPrefs.SetFloat ("redColorMcLaren", redColorMcLaren);		
		PlayerPrefs.SetFloat ("greenColorMcLaren", greenColorMcLaren);		
		PlayerPrefs.SetFloat ("blueColorMcLaren", blueColorMcLaren);	
		
		if(containerColors != null){
		TweenAlpha.Begin(containerColors, 0, 0);
		}
 
	}


}
