// What the game does and the rules it rests on, through its scripts in scenes built as example/ builds them.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit makes a new instance for each test, so this constructor clears the static PlayerPrefs and
/// stream progress before every test. Parallel runs are turned off because all tests share this
/// static engine state.
/// </summary>
public class Tests {

	public Tests () {
		PlayerPrefs.DeleteAll();
		Application.streamProgress.Clear();
		Scenes.Register();
		// The mirror rectangle that the game tests expect is the one for this 1000 by 500 screen.
		Screen.width = 1000;
		Screen.height = 500;
	}

	static void Open (string level) {
		Application.LoadLevel(level);
		// One frame sends Start, because LoadLevel on its own only sends Awake and OnEnable.
		Frames(1);
	}

	static void Frames (int count) {
		for (int i = 0; i < count; i++) Application.RunFrame(0.1f);
	}

	static void Select (int car) {
		// Reflection maps a number to its Select_CarN method so that data rows can name cars as
		// integers. A number with no such method gives a null MethodInfo, and Invoke then throws
		// NullReferenceException.
		typeof(NGUI_Methods_Showroom).GetMethod("Select_Car" + car).Invoke(Scenes.showroom, null);
	}

	static string Label (GameObject go) {
		return go.GetComponent<UILabel>().text;
	}

	static UIScrollBar[] Sliders () {
		return new[] { Scenes.showroom.redUIScrollbarGo, Scenes.showroom.greenUIScrollbarGo, Scenes.showroom.blueUIScrollbarGo }.Select(go => go.GetComponent<UIScrollBar>()).ToArray();
	}

	static Color SliderColor () {
		UIScrollBar[] sliders = Sliders();
		return new Color(sliders[0].value, sliders[1].value, sliders[2].value);
	}

	static void Slide (float r, float g, float b) {
		UIScrollBar[] sliders = Sliders();
		sliders[0].value = r;
		sliders[1].value = g;
		sliders[2].value = b;
	}

	static Color Saved (string car) {
		// The default of -1 stands apart from every colour the tests save, so an unsaved channel
		// shows up.
		return new Color(PlayerPrefs.GetFloat("redColor" + car, -1), PlayerPrefs.GetFloat("greenColor" + car, -1), PlayerPrefs.GetFloat("blueColor" + car, -1));
	}

	static UIProgressBar ProgressBar () {
		return Scenes.showroom.progressBarGo.GetComponent<UIProgressBar>();
	}

	[Fact]
	public void Lobby_ShowsAndSelectsTheMapAndGoesToTheShowroom () {
		Open("MSC_Lobby");
		Assert.Equal("Map 1", Label(Scenes.lobby.mapNameLabelGo));
		Scenes.lobby.Select_Map2();
		Assert.Equal("Map 2", Label(Scenes.lobby.mapNameLabelGo));
		Assert.Equal(2, PlayerPrefs.GetInt("selectedMapPref", 0));
		Scenes.lobby.Select_Map1();
		Assert.Equal("Map 1", Label(Scenes.lobby.mapNameLabelGo));
		Assert.Equal(1, PlayerPrefs.GetInt("selectedMapPref", 0));
		Scenes.lobby.LoadLevelCarShowroom();
		Assert.Equal("CarShowroom", Application.loadedLevelName);
		Assert.Equal("Map 1", Label(Scenes.showroom.mapNameLabelGo));
		Scenes.showroom.Select_Map2();
		Assert.Equal("Map 2", Label(Scenes.showroom.mapNameLabelGo));
		Assert.Equal(2, PlayerPrefs.GetInt("selectedMapPref", 0));
		Open("MSC_Lobby");
		Assert.Equal("Map 2", Label(Scenes.lobby.mapNameLabelGo));
		Open("CarShowroom");
		Assert.Equal("Map 2", Label(Scenes.showroom.mapNameLabelGo));
		Scenes.showroom.Select_Map1();
		Assert.Equal("Map 1", Label(Scenes.showroom.mapNameLabelGo));
		Assert.Equal(1, PlayerPrefs.GetInt("selectedMapPref", 0));
	}

	[Theory]
	[InlineData(0, -1, "Classic Car")]
	[InlineData(1, -1, "Police Car")]
	[InlineData(2, 0, "Race Car1")]
	[InlineData(3, 1, "Race Car2")]
	[InlineData(4, -1, "Muscle Car")]
	[InlineData(5, 2, "Race Car3")]
	[InlineData(6, 3, "Race Car4")]
	[InlineData(7, 4, "Race Car5")]
	public void Showroom_ShowsOnlyTheChosenCarItsPaintAndName (int car, int body, string name) {
		PlayerPrefs.SetInt("selectedCarPref", car);
		Open("MSC_Lobby");
		Assert.Equal(name, Label(Scenes.lobby.carNameLabelGo));
		Open("CarShowroom");
		// The second pass checks the same state after switching to the next car and back, where
		// (car + 1) % 8 wraps 7 to 0.
		for (int pass = 0; pass < 2; pass++) {
			Frames(3);
			Assert.Equal(name, Label(Scenes.showroom.carNameLabelGo));
			Assert.Equal(new[] { car }, Enumerable.Range(0, 8).Where(i => Scenes.showroom.cars[i].activeSelf));
			// GetComponent<MonoBehaviour> finds the paint script, because the only other component
			// on a body is a Renderer, which is not a MonoBehaviour.
			Assert.Equal(Enumerable.Range(0, 5).Select(i => i == body), Scenes.showroom.carsBodies.Select(go => go.GetComponent<MonoBehaviour>().enabled));
			Assert.Equal(body < 0 ? 0 : 1, Scenes.showroom.containerColors.GetComponent<TweenAlpha>().value);
			Select((car + 1) % 8);
			Select(car);
			Assert.Equal(car, PlayerPrefs.GetInt("selectedCarPref", -1));
		}
	}

	[Theory]
	[InlineData(2, 0, "Lambo", 0.77f, 0.5f, 0.04f)]
	[InlineData(3, 1, "FordGT", 0.1f, 0.25f, 0.6f)]
	[InlineData(5, 2, "Ferrari", 0.8f, 0f, 0f)]
	public void Paint_StartsAtTheSavedColourFollowsTheSlidersAndIsSaved (int car, int body, string name, float r, float g, float b) {
		Open("CarShowroom");
		Select(car);
		Renderer renderer = Scenes.showroom.carsBodies[body].GetComponent<Renderer>();
		Assert.Equal(new Color(r, g, b), SliderColor());
		Assert.Equal(new Color(r, g, b), renderer.material.color);
		Slide(0.3f, 0.4f, 0.5f);
		Frames(1);
		Assert.Equal(new Color(0.3f, 0.4f, 0.5f), renderer.material.color);
		// sharedMaterial stays at default black (0, 0, 0), because only dev mode writes to it.
		Assert.Equal(default(Color), renderer.sharedMaterial.color);
		// Choosing another car disables this car's paint script, and its OnDisable saves the
		// colour from the last Update.
		Select(0);
		Assert.Equal(new Color(0.3f, 0.4f, 0.5f), Saved(name));
		Select(car);
		Assert.Equal(new Color(0.3f, 0.4f, 0.5f), SliderColor());
		Slide(0.6f, 0.7f, 0.8f);
		Frames(1);
		// Loading another level also disables the script, so leaving the showroom saves the colour
		// too.
		Open("MSC_Lobby");
		Assert.Equal(new Color(0.6f, 0.7f, 0.8f), Saved(name));
	}

	[Fact]
	public void Paint_InDevPaintsTheSharedMaterial () {
		Open("CarShowroom");
		// dev is set before Select, so it already holds when Update first runs.
		Scenes.showroom.carsBodies[2].GetComponent<CarColorFerrari>().dev = true;
		Select(5);
		Slide(0.3f, 0.4f, 0.5f);
		Frames(1);
		Renderer renderer = Scenes.showroom.carsBodies[2].GetComponent<Renderer>();
		Assert.Equal(new Color(0.3f, 0.4f, 0.5f), renderer.sharedMaterial.color);
		// The body's own material keeps the Ferrari default (0.8, 0, 0) that OnEnable gave it.
		Assert.Equal(new Color(0.8f, 0, 0), renderer.material.color);
	}

	[Fact]
	public void RandomColor_MovesTheSlidersWithin0To08 () {
		Open("CarShowroom");
		for (int i = 0; i < 50; i++) {
			Scenes.showroom.RandomColor();
			// InRange includes both ends, so 0 and 0.8 both pass.
			Assert.All(Sliders(), slider => Assert.InRange(slider.value, 0, 0.8f));
		}
		Assert.NotEqual(default(Color), SliderColor());
	}

	[Theory]
	[InlineData(1, "MSCscene1Game", "MSCscene2Game")]
	[InlineData(2, "MSCscene2Game", "MSCscene1Game")]
	public void SinglePlayer_ShowsTheChosenMapsDownloadThenLoadsIt (int map, string level, string otherLevel) {
		// 3 - map saves the other map (1 gives 2, 2 gives 1), so the Select_Map call below is a
		// real change.
		PlayerPrefs.SetInt("selectedMapPref", 3 - map);
		Application.streamProgress[level] = 0.4f;
		Application.streamProgress[otherLevel] = 1;
		Open("CarShowroom");
		Frames(3);
		// The bar is expected to be hidden while the saved map is fully downloaded.
		Assert.Equal(0, ProgressBar().alpha);
		typeof(NGUI_Methods_Showroom).GetMethod("Select_Map" + map).Invoke(Scenes.showroom, null);
		Frames(3);
		Assert.Equal(1, ProgressBar().alpha);
		Assert.Equal(0.4f, ProgressBar().value);
		Scenes.showroom.LoadLevel_SinglePlayer();
		Frames(3);
		// At 0.4 the level must not load, but the single-player choice is expected to be saved at
		// once.
		Assert.Equal("CarShowroom", Application.loadedLevelName);
		Assert.Equal("SinglePlayer", PlayerPrefs.GetString("singlemultiPref", ""));
		Application.streamProgress[level] = 1;
		Frames(3);
		// No second call is made, so the load is expected to happen by itself in a frame after
		// progress reaches 1.
		Assert.Equal(level, Application.loadedLevelName);
	}

	[Fact]
	public void Multiplayer_GoesToTheLobbyOnceItIsDownloaded () {
		Application.streamProgress["MSC_Lobby"] = 0.5f;
		Open("CarShowroom");
		Scenes.showroom.LoadLevelMSC_Lobby();
		// At 0.5 the lobby is not loaded, though the mode is saved, and the second call after
		// download is expected to load it inside the call.
		Assert.Equal("CarShowroom", Application.loadedLevelName);
		Assert.Equal("MultiPlayer", PlayerPrefs.GetString("singlemultiPref", ""));
		Application.streamProgress["MSC_Lobby"] = 1;
		Scenes.showroom.LoadLevelMSC_Lobby();
		Assert.Equal("MSC_Lobby", Application.loadedLevelName);
	}

	[Fact]
	public void MoreGames_OpensTheStudiosPage () {
		Open("CarShowroom");
		Scenes.showroom.MoreGames();
		Assert.Equal("http://www.studio.example", Application.openedURL);
	}

	[Fact]
	public void Game_DrawsTheMirrorTogglesItAndTheMapCameraAndSetsCullDistances () {
		Open("MSCscene1Game");
		// Single fails unless exactly one texture was drawn in the last frame.
		Assert.Equal(new Rect(325, 5, 355, 110), GUI.drawn.Single());
		Assert.False(Scenes.gameManager.mapCamera.enabled);
		float[] distances = new float[32];
		// Every other layer is expected to stay at 0.
		distances[8] = 50; distances[9] = 700; distances[10] = 400; distances[11] = 500; distances[12] = 700; distances[17] = 200;
		Assert.Equal(distances, Scenes.mainCamera.layerCullDistances);
		Input.Release(KeyCode.B);
		Input.Release(KeyCode.M);
		Frames(1);
		// A hidden mirror is still drawn once, with an all-zero rectangle.
		Assert.Equal(new Rect(0, 0, 0, 0), GUI.drawn.Single());
		Assert.True(Scenes.gameManager.mapCamera.enabled);
		// M toggles, so a second release turns the map camera off again.
		Input.Release(KeyCode.M);
		Frames(1);
		Assert.False(Scenes.gameManager.mapCamera.enabled);
	}

	[Fact]
	public void Game_DrawsNoMirrorWhenSavedOff () {
		// Saving 0 makes the game open with the mirror hidden, and B then shows it.
		PlayerPrefs.SetInt("renderMirrorPref", 0);
		Open("MSCscene2Game");
		Assert.Equal(new Rect(0, 0, 0, 0), GUI.drawn.Single());
		Input.Release(KeyCode.B);
		Frames(1);
		Assert.Equal(new Rect(325, 5, 355, 110), GUI.drawn.Single());
	}

	[Fact]
	public void Nametags_InMultiplayerShowOtherPlayersNames () {
		Open("CarShowroom");
		// Going through the lobby saves MultiPlayer in singlemultiPref before the game level
		// opens.
		Application.streamProgress["MSC_Lobby"] = 1;
		Scenes.showroom.LoadLevelMSC_Lobby();
		Open("MSCscene1Game");
		Assert.Equal("Rival", Scenes.otherCar.ownerName.text);
		Assert.True(Scenes.otherCar.ownerName.gameObject.activeSelf);
		// The player's own overhead tag is hidden, while both map tags still get names.
		Assert.False(Scenes.myCar.ownerName.gameObject.activeSelf);
		Assert.Equal("Rival", Scenes.otherCar.ownerNameMap.text);
		Assert.Equal("Player", Scenes.myCar.ownerNameMap.text);
	}

	[Fact]
	public void Nametags_InSinglePlayerAreHidden () {
		Application.streamProgress["MSCscene1Game"] = 1;
		Open("CarShowroom");
		Scenes.showroom.LoadLevel_SinglePlayer();
		// These frames give the waiting load time to happen once the map is already downloaded,
		// and then all tags are expected to be hidden with their Nametag scripts disabled.
		Frames(2);
		foreach (Nametag nametag in new[] { Scenes.myCar, Scenes.otherCar }) {
			Assert.False(nametag.ownerName.gameObject.activeSelf);
			Assert.False(nametag.ownerNameMap.gameObject.activeSelf);
			Assert.False(nametag.enabled);
		}
	}
}
