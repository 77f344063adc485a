/*
 * A component whose only member is an empty Awake.
 */
using UnityEngine;


public class NGUI_Methods_Game : MonoBehaviour {

 
	void Awake () {
	

		
		
	}
	
	


}
