/*
 * Shows the saved car and map names in the lobby and lets buttons change the saved map or open the
 * showroom scene. Car index 0 and map 1 are the fallbacks when nothing is stored.
 */
using UnityEngine;



public class NGUI_Methods_Lobby : MonoBehaviour {
	
	public GameObject carNameLabelGo;
	private UILabel carNameLabel;
	
	public GameObject mapNameLabelGo;
	private UILabel mapNameLabel;

	private int selectedCarPref;
	private int selectedMapPref;
 

	void Awake () {
	

	selectedCarPref = PlayerPrefs.GetInt("selectedCarPref", 0);	
	selectedMapPref = PlayerPrefs.GetInt("selectedMapPref", 1);	
	
	carNameLabel = carNameLabelGo.GetComponent<UILabel>();	
	mapNameLabel = mapNameLabelGo.GetComponent<UILabel>();
	
	
	   // Indexes outside 0 to 7 leave the label's existing text untouched; the same holds below
	   // for maps other than 1 and 2.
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
	   
	   
	   
	   
	   
	   
	   
	   
	   
		
	}




	
	public void Select_Map1 () {
		
	mapNameLabel.text = "Map 1";
	
	// The showroom reads this key to decide which game scene to stream and load.
	PlayerPrefs.SetInt ("selectedMapPref", 1);
	
	
	}
	
	
	public void Select_Map2 () {
		
	mapNameLabel.text = "Map 2";
	
	PlayerPrefs.SetInt ("selectedMapPref", 2);
	
	
	}
	
			
	public void LoadLevelCarShowroom () {
		
	// Loads immediately, without the streaming check the showroom uses before loading.
	Application.LoadLevel("CarShowroom");
	
	
	}
	
	
	
	


}
