/*
 * Runs the car showroom: it restores the saved car and map, shows one car at a time, switches that
 * car's paint script, and starts the chosen game scene once it has streamed in. Selecting a car
 * disables every car and paint script, then activates the chosen car and, for five of the eight,
 * enables its paint script. That script's enable and disable handlers load and save the tint
 * through the shared scrollbars. Repeating timers poll streaming progress for the selected map
 * and, after a play request, load the map when it is ready.
 */
using UnityEngine;


public class NGUI_Methods_Showroom : MonoBehaviour {
	
	/// <summary>
	/// Indexed by the saved car index, so it needs at least eight entries for Select_Car7.
	/// </summary>
	public GameObject[] cars;
	public GameObject[] carsBodies;
	
	private CarColorLambo carColorLambo;
	private CarColorFordGT carColorFordGT;
	private CarColorFerrari carColorFerrari;
	private CarColorLambo2 carColorLambo2;
	private CarColorMcLaren carColorMcLaren;
	
	public GameObject carNameLabelGo;
	private UILabel carNameLabel;
	
	public GameObject mapNameLabelGo;
	private UILabel mapNameLabel;

	
	public GameObject containerColors;	
	


	/// <summary>
	/// These scrollbars are the same ones the paint scripts read each frame, so RandomColor
	/// recolors whichever car's script is enabled.
	/// </summary>
	public GameObject redUIScrollbarGo;
	private UIScrollBar redUIScrollbar;	
	public GameObject greenUIScrollbarGo;
	private UIScrollBar greenUIScrollbar;	
	public GameObject blueUIScrollbarGo;
	private UIScrollBar blueUIScrollbar;
	


	public GameObject progressBarGo;
	private UIProgressBar progressBar;

	
	
	
	private int selectedCarPref;
	private int selectedMapPref;
	
	
	
	
	
	
	

 
	void Awake () {
	
	
	selectedCarPref = PlayerPrefs.GetInt("selectedCarPref", 0);	
	selectedMapPref = PlayerPrefs.GetInt("selectedMapPref", 1);	
	
	carNameLabel = carNameLabelGo.GetComponent<UILabel>();	
	mapNameLabel = mapNameLabelGo.GetComponent<UILabel>();
	
	
	   if(selectedCarPref == 0){
	   carNameLabel.text = "Classic Car";  
	   
	   }else if(selectedCarPref == 1){
	   carNameLabel.text = "Police Car";      
	   
	   }else if(selectedCarPref == 2){
	   carNameLabel.text = "Race Car1";      
       
	   }else if(selectedCarPref == 3){
	   carNameLabel.text = "Race Car2";      
       
	   }else if(selectedCarPref == 4){
	   carNameLabel.text = "Muscle Car";      
	   
	   }else if(selectedCarPref == 5){
	   carNameLabel.text = "Race Car3";      
       
	   }else if(selectedCarPref == 6){
	   carNameLabel.text = "Race Car4";      
	   
	   }else if(selectedCarPref == 7){
	   carNameLabel.text = "Race Car5";      
       
	   }	
	   
	   
	   
	   if(selectedMapPref == 1){
	   mapNameLabel.text = "Map 1";      
	   
	   }else if(selectedMapPref == 2){
	   mapNameLabel.text = "Map 2";   
	   
	   }
	   
	   
	   
		
		
		redUIScrollbar = redUIScrollbarGo.GetComponent<UIScrollBar>();		
		greenUIScrollbar = greenUIScrollbarGo.GetComponent<UIScrollBar>();		
		blueUIScrollbar = blueUIScrollbarGo.GetComponent<UIScrollBar>();	
		
		progressBar = progressBarGo.GetComponent<UIProgressBar>();	
		
		// The carsBodies entries map to cars 2, 3, 5, 6 and 7 respectively, matching the
		// Select_Car methods.
		carColorLambo = carsBodies[0].GetComponent<CarColorLambo>();
		carColorFordGT = carsBodies[1].GetComponent<CarColorFordGT>();
		carColorFerrari = carsBodies[2].GetComponent<CarColorFerrari>();
		carColorLambo2 = carsBodies[3].GetComponent<CarColorLambo2>();
		carColorMcLaren = carsBodies[4].GetComponent<CarColorMcLaren>();

		
		
		
		HideOthers();
		
		// Assumes the stored index lies within cars; the matching Select_Car call below repeats
		// this activation, saves the index and sets the paint script.
		cars[selectedCarPref].SetActive(true);	
		
		
		
		
		if(selectedCarPref == 0){
		Select_Car0();
		
		}else if(selectedCarPref == 1){
		Select_Car1();      
	   
		}else if(selectedCarPref == 2){
		Select_Car2();      
       
		}else if(selectedCarPref == 3){
		Select_Car3();      

		}else if(selectedCarPref == 4){
		Select_Car4();      

		}else if(selectedCarPref == 5){
		Select_Car5();      

		}else if(selectedCarPref == 6){
		Select_Car6();      

		}else if(selectedCarPref == 7){
		Select_Car7();      

		}
		
		
		
		
		// Polls every 0.3 s, starting after 0.1 s, for as long as this component lives.
		InvokeRepeating ("StreamProgress", 0.1f, 0.3f);
		
	}
	
	

	/// <summary>
	/// Disabling an enabled paint script fires its OnDisable, which saves that car's tint and hides
	/// the color panel before another car is shown.
	/// </summary>
	public void HideOthers () {
		
		foreach(GameObject car in cars){
		car.SetActive(false);	
		}
			
		carColorLambo.enabled = false;
		carColorFordGT.enabled = false;
		carColorFerrari.enabled = false;
		carColorLambo2.enabled = false;
		carColorMcLaren.enabled = false;
		
		
	}	
	
	
	public void RandomColor () {
	
	// Each channel is drawn from 0 to 0.8, so a random tint never reaches full intensity in any
	// channel.
	redUIScrollbar.value = Random.Range(0.0f, 0.8f);
	greenUIScrollbar.value = Random.Range(0.0f, 0.8f);
	blueUIScrollbar.value = Random.Range(0.0f, 0.8f);
		
	}
	
	
	
	public void Select_Car0 () {

   	HideOthers();
	
	cars[0].SetActive(true);
	
	
	carNameLabel.text = "Classic Car";  
		
	PlayerPrefs.SetInt ("selectedCarPref", 0);
	

	// This car has no paint script, so the color panel is hidden at once.
	TweenAlpha.Begin(containerColors, 0,  0);
	
	}
	
	
	public void Select_Car1 () {

   	HideOthers();
	
	cars[1].SetActive(true);
	
	
	carNameLabel.text = "Police Car";     
		
	PlayerPrefs.SetInt ("selectedCarPref", 1);
	

	TweenAlpha.Begin(containerColors, 0,  0);
	
	}
	
	
	public void Select_Car2 () {

   	HideOthers();
	
	cars[2].SetActive(true);
	// Enabling the script runs its OnEnable, which loads this car's tint into the scrollbars and
	// fades the panel in.
	carColorLambo.enabled = true;
	
	carNameLabel.text = "Race Car1";  
		
	PlayerPrefs.SetInt ("selectedCarPref", 2);
	

	}
	
	
	public void Select_Car3 () {
		
   	HideOthers();
	
	cars[3].SetActive(true);
	carColorFordGT.enabled = true;
	
	carNameLabel.text = "Race Car2";     

	PlayerPrefs.SetInt ("selectedCarPref", 3);

	
	}
	
	
	public void Select_Car4 () {
		
   	HideOthers();
	
	cars[4].SetActive(true);
	
	
	carNameLabel.text = "Muscle Car";     
		
	PlayerPrefs.SetInt ("selectedCarPref", 4);
	

	TweenAlpha.Begin(containerColors, 0,  0);
	
	}
	
	
	public void Select_Car5 () {

   	HideOthers();
	
	cars[5].SetActive(true);
	carColorFerrari.enabled = true;
	
	carNameLabel.text = "Race Car3";     

	PlayerPrefs.SetInt ("selectedCarPref", 5);

	
	}
	
	
	public void Select_Car6 () {

   	HideOthers();
	
	cars[6].SetActive(true);
	carColorLambo2.enabled = true;
		
	carNameLabel.text = "Race Car4";     

	PlayerPrefs.SetInt ("selectedCarPref", 6);

	
	}
	
	
	public void Select_Car7 () {
		
   	HideOthers();
	
	cars[7].SetActive(true);
	carColorMcLaren.enabled = true;
		
	carNameLabel.text = "Race Car5";     

	PlayerPrefs.SetInt ("selectedCarPref", 7);

	
	}
	
	
	
	
	
	
	public void Select_Map1 () {
		
	mapNameLabel.text = "Map 1";
	
	PlayerPrefs.SetInt ("selectedMapPref", 1);
	
	
	}
	
	
	public void Select_Map2 () {
		
	mapNameLabel.text = "Map 2";
	
	PlayerPrefs.SetInt ("selectedMapPref", 2);
	
	
	}
	
		
		
	public void LoadLevel_SinglePlayer () {

	// Checks right away and then every 0.3 s until the chosen map's scene can be loaded.
	InvokeRepeating ("LoadLevelWhenReady", 0f, 0.3f);
	
	PlayerPrefs.SetString("singlemultiPref", "SinglePlayer");
    
	}
	
	
	
	void LoadLevelWhenReady () {
		
	// Re-reads the map from PlayerPrefs on each call; map values other than 1 or 2 never load
	// anything.
	selectedMapPref = PlayerPrefs.GetInt ("selectedMapPref", 1);
	
	
		if(selectedMapPref == 1){	
		if(Application.CanStreamedLevelBeLoaded("MSCscene1Game")){
		Application.LoadLevel("MSCscene1Game");
		}
		}else if(selectedMapPref == 2){
		if(Application.CanStreamedLevelBeLoaded("MSCscene2Game")){
		Application.LoadLevel("MSCscene2Game");
		}
		}		
		
		
		
	}
	
	
	
	
	void StreamProgress () {
	
	selectedMapPref = PlayerPrefs.GetInt ("selectedMapPref", 1);
	
	
		if(selectedMapPref == 1){		
			if(Application.CanStreamedLevelBeLoaded("MSCscene1Game")){
			// Hides the bar once the scene has streamed; until then it shows the fraction
			// received, from 0 to 1.
			progressBar.alpha = 0;
			}else{
			progressBar.alpha = 1;
			progressBar.value = Application.GetStreamProgressForLevel("MSCscene1Game");	
			}
		}else if(selectedMapPref == 2){
			if(Application.CanStreamedLevelBeLoaded("MSCscene2Game")){
			progressBar.alpha = 0;
			}else{
			progressBar.alpha = 1;
			progressBar.value = Application.GetStreamProgressForLevel("MSCscene2Game");	
			}		
		}


	}
	
	

	
	
	public void LoadLevelMSC_Lobby () {
		
	if(Application.CanStreamedLevelBeLoaded("MSC_Lobby")){
	Application.LoadLevel("MSC_Lobby");
	}
	
	// Nametag reads this mode; it is stored even when the lobby scene is not yet loadable.
	PlayerPrefs.SetString("singlemultiPref", "MultiPlayer");
    
	}
	
	
	
	
	public void MoreGames () {
	
	Application.OpenURL("http://www.studio.example"); 
    	
	}
	
	


}
