/*
 * Sets up a car's name labels from the saved play mode, treating a missing mode as multiplayer; in
 * single player both labels are hidden and this script is disabled.
 */
using UnityEngine;


public class Nametag : Photon.MonoBehaviour {

	public TextMesh ownerName;
	public TextMesh ownerNameMap;
	
	private string singlemultiPref;
 
	void Start () {
	
		
		singlemultiPref = PlayerPrefs.GetString("singlemultiPref", "MultiPlayer");
   
		
		
		if(singlemultiPref == "MultiPlayer"){
		
		// Owners never see their own floating tag.
		if(!photonView.isMine){
		ownerName.text = photonView.owner.name;
		}else{
		ownerName.gameObject.SetActive(false);
		}
		ownerNameMap.text = photonView.owner.name;
		
		}else if(singlemultiPref == "SinglePlayer"){
		
		ownerName.gameObject.SetActive(false);
		ownerNameMap.gameObject.SetActive(false);
		enabled = false;
		}
		
		
		
	}
	


}
