// The scenes as the Unity project holds them: their objects built in code and their fields wired as the inspector would.
using UnityEngine;

/// <summary>
/// Application.LoadLevel calls the builder registered under a level's name. The static fields hold
/// the scripts of the most recently built scene, and they go on pointing at old objects after
/// another level replaces it.
/// </summary>
public static class Scenes {

	public static NGUI_Methods_Lobby lobby;
	public static NGUI_Methods_Showroom showroom;
	public static MSC_GameManager gameManager;
	public static Camera mainCamera;
	public static Nametag myCar, otherCar;

	/// <summary>
	/// Both game levels share one builder, so the same objects stand for either map.
	/// </summary>
	public static void Register () {
		Application.scenes["MSC_Lobby"] = Lobby;
		Application.scenes["CarShowroom"] = Showroom;
		Application.scenes["MSCscene1Game"] = Game;
		Application.scenes["MSCscene2Game"] = Game;
	}

	static T Add<T> (string name) where T : Component, new() {
		return new GameObject(name).AddComponent<T>();
	}

	static void Lobby () {
		lobby = Add<NGUI_Methods_Lobby>("NGUI_Methods");
		lobby.carNameLabelGo = Add<UILabel>("CarNameLabel").gameObject;
		lobby.mapNameLabelGo = Add<UILabel>("MapNameLabel").gameObject;
	}

	static void Showroom () {
		showroom = Add<NGUI_Methods_Showroom>("NGUI_Methods");
		showroom.carNameLabelGo = Add<UILabel>("CarNameLabel").gameObject;
		showroom.mapNameLabelGo = Add<UILabel>("MapNameLabel").gameObject;
		showroom.containerColors = new GameObject("ContainerColors");
		showroom.redUIScrollbarGo = Add<UIScrollBar>("RedScrollBar").gameObject;
		showroom.greenUIScrollbarGo = Add<UIScrollBar>("GreenScrollBar").gameObject;
		showroom.blueUIScrollbarGo = Add<UIScrollBar>("BlueScrollBar").gameObject;
		showroom.progressBarGo = Add<UIProgressBar>("ProgressBar").gameObject;
		// The cars are built hidden, so a car is shown only once a script activates it.
		showroom.cars = new GameObject[8];
		for (int i = 0; i < 8; i++) {
			showroom.cars[i] = new GameObject("Car" + i);
			showroom.cars[i].SetActive(false);
		}
		// The number passed is used only in the object's name. It matches the car index that Tests
		// pair with each body (2, 3, 5, 6, 7).
		showroom.carsBodies = new GameObject[] { Body<CarColorLambo>(2), Body<CarColorFordGT>(3), Body<CarColorFerrari>(5), Body<CarColorLambo2>(6), Body<CarColorMcLaren>(7) };
	}

	static GameObject Body<T> (int car) where T : MonoBehaviour, new() {
		T paint = Add<T>("Car" + car + "Body");
		paint.gameObject.AddComponent<Renderer>();
		// The script is disabled while Application.loading holds back OnEnable. Without this,
		// every body would run OnEnable after the load, fading the panel in and loading its saved
		// colour.
		paint.enabled = false;
		// dynamic lets one method set the same-named public fields on each paint class. A class
		// lacking one of them fails at run time, not when compiling.
		dynamic fields = paint;
		// These values are read from showroom, so Showroom must assign its sliders and panel
		// before it builds the bodies.
		fields.containerColors = showroom.containerColors;
		fields.redUIScrollbarGo = showroom.redUIScrollbarGo;
		fields.greenUIScrollbarGo = showroom.greenUIScrollbarGo;
		fields.blueUIScrollbarGo = showroom.blueUIScrollbarGo;
		return paint.gameObject;
	}

	static void Game () {
		gameManager = Add<MSC_GameManager>("GameManager");
		gameManager.mapCamera = Add<Camera>("MapCamera");
		gameManager.RearViewMirror = new Texture2D();
		mainCamera = Add<Camera>("MainCamera");
		mainCamera.gameObject.AddComponent<MainCam_LayerCullDistance>();
		Add<NGUI_Methods_Game>("NGUI_Methods");
		myCar = Car("Player", true);
		otherCar = Car("Rival", false);
	}

	static Nametag Car (string owner, bool mine) {
		Nametag nametag = Add<PhotonView>("Car").gameObject.AddComponent<Nametag>();
		// isMine on the stub's PhotonView returns isLocal, so mine decides which car counts as the
		// player's own.
		nametag.photonView.owner = new PhotonPlayer { name = owner, isLocal = mine };
		nametag.ownerName = Add<TextMesh>("OwnerName");
		nametag.ownerNameMap = Add<TextMesh>("OwnerNameMap");
		return nametag;
	}
}
