// Does Unity's part for the game and plays it through once, as a player would, printing what each screen shows.
using System;
using UnityEngine;

/// <summary>
/// Every helper below reads objects from the scene that Scenes built most recently, so Showroom()
/// gives the current showroom script only after that level has been loaded.
/// </summary>
public static class Program {

	static void Main () {
		// This must come first, because LoadLevel looks up a level's builder by name in
		// Application.scenes.
		Scenes.Register();
		Screen.width = 1280;
		Screen.height = 720;
		// A value below 1 keeps CanStreamedLevelBeLoaded false in the stub, and a level that is
		// missing from the dictionary counts as 0.
		Application.streamProgress["MSC_Lobby"] = 1;
		Application.streamProgress["MSCscene1Game"] = 0.7f;	// the web player is still downloading both maps
		Application.streamProgress["MSCscene2Game"] = 0.4f;

		Application.LoadLevel("CarShowroom");	// the main menu
		// Frames send Start and Update, and three frames of 0.1 seconds leave time for a
		// 0.2-second fade of the colour panel to finish before its alpha is printed.
		Frames(3);
		Car("Showroom opens on the saved car");
		Showroom().Select_Car3();
		Frames(3);
		Car("Select_Car3 (paintable)");
		Showroom().Select_Car1();
		Car("Select_Car1 (plain)");

		Showroom().Select_Car5();
		Console.WriteLine("Race Car3's sliders start at its default colour {0}, body {1}", Sliders(), Body(2));
		Slider(Showroom().redUIScrollbarGo).value = 0.2f;
		Slider(Showroom().greenUIScrollbarGo).value = 0.6f;
		Slider(Showroom().blueUIScrollbarGo).value = 0.9f;
		// Slider values reach the body's colour only in the paint script's Update, so a frame has
		// to run before Body is printed.
		Frames(1);
		Console.WriteLine("Sliders moved to {0}: body {1}", Sliders(), Body(2));
		Showroom().Select_Car7();
		// The default of -1 shows whether a key was written. The Ferrari keys are written in
		// CarColorFerrari.OnDisable, so they appear only after that body's script has been
		// disabled.
		Console.WriteLine("Another car chosen: Race Car3's colour saved as ({0:0.00}, {1:0.00}, {2:0.00})", PlayerPrefs.GetFloat("redColorFerrari", -1), PlayerPrefs.GetFloat("greenColorFerrari", -1), PlayerPrefs.GetFloat("blueColorFerrari", -1));
		Showroom().Select_Car5();
		Console.WriteLine("Race Car3 chosen again: sliders {0}, body {1}", Sliders(), Body(2));

		Showroom().RandomColor();
		Console.WriteLine("RandomColor: sliders {0}", Sliders());

		Showroom().Select_Map2();
		Frames(4);
		Console.WriteLine("Map 2 downloading: map label '{0}', progress bar alpha {1}, value {2:0.00}", Label(Showroom().mapNameLabelGo), Progress().alpha, Progress().value);
		// At 1, CanStreamedLevelBeLoaded turns true, and the progress bar is read again after the
		// next frames.
		Application.streamProgress["MSCscene2Game"] = 1;
		Frames(4);
		Console.WriteLine("Map 2 downloaded: progress bar alpha {0}", Progress().alpha);

		Showroom().Select_Map1();
		Showroom().LoadLevel_SinglePlayer();
		// Map 1 is still at 0.7 during these frames, so the printed level is expected to still be
		// CarShowroom. The load happens in a later frame, without another call, once progress
		// reaches 1.
		Frames(4);
		Console.WriteLine("LoadLevel_SinglePlayer while Map 1 downloads: level {0}", Application.loadedLevelName);
		Application.streamProgress["MSCscene1Game"] = 1;
		Frames(4);
		Console.WriteLine("Map 1 downloaded: level {0}, singlemultiPref {1}", Application.loadedLevelName, PlayerPrefs.GetString("singlemultiPref", ""));

		// GUI.drawn is cleared at the start of each frame, so index 0 is the first texture drawn
		// in the last frame.
		Console.WriteLine("In game: mirror {0}, map camera enabled {1}, cull distances {2}", GUI.drawn[0], Scenes.gameManager.mapCamera.enabled, string.Join(" ", Scenes.mainCamera.layerCullDistances));
		// Released keys count for GetKeyUp during the next RunFrame only, because the set is
		// cleared at the end of that frame.
		Input.Release(KeyCode.B);
		Input.Release(KeyCode.M);
		Frames(1);
		Console.WriteLine("B and M released: mirror {0}, map camera enabled {1}", GUI.drawn[0], Scenes.gameManager.mapCamera.enabled);
		Nametags("Single player");

		// Loading again drops the game scene's objects, and Scenes.showroom now points at the new
		// showroom script.
		Application.LoadLevel("CarShowroom");	// the player is back in the main menu
		Frames(1);
		// MSC_Lobby has been at 1 since the start, so Tests expect this load to happen inside the
		// call, which is why no frame runs before printing.
		Showroom().LoadLevelMSC_Lobby();
		Console.WriteLine("LoadLevelMSC_Lobby: level {0}, singlemultiPref {1}", Application.loadedLevelName, PlayerPrefs.GetString("singlemultiPref", ""));
		Console.WriteLine("Lobby shows the saved car '{0}' and map '{1}'", Label(Scenes.lobby.carNameLabelGo), Label(Scenes.lobby.mapNameLabelGo));
		Scenes.lobby.Select_Map2();
		Console.WriteLine("Select_Map2: map label '{0}', selectedMapPref {1}", Label(Scenes.lobby.mapNameLabelGo), PlayerPrefs.GetInt("selectedMapPref", 0));
		Scenes.lobby.LoadLevelCarShowroom();
		Console.WriteLine("LoadLevelCarShowroom: level {0}, map label '{1}'", Application.loadedLevelName, Label(Showroom().mapNameLabelGo));

		Showroom().MoreGames();
		Console.WriteLine("MoreGames opens {0}", Application.openedURL);

		Showroom().LoadLevelMSC_Lobby();
		Application.LoadLevel("MSCscene2Game");	// Photon's room join is not in this code: the joined room loads the game scene
		Frames(1);
		Nametags("Multiplayer");
	}

	static void Frames (int count) {
		// Each frame advances Time.time by 0.1 seconds, and a level loaded during a frame skips
		// the rest of that frame's messages.
		for (int i = 0; i < count; i++) Application.RunFrame(0.1f);
	}

	static NGUI_Methods_Showroom Showroom () {
		return Scenes.showroom;
	}

	static string Label (GameObject go) {
		return go.GetComponent<UILabel>().text;
	}

	static UIScrollBar Slider (GameObject go) {
		return go.GetComponent<UIScrollBar>();
	}

	static UIProgressBar Progress () {
		return Showroom().progressBarGo.GetComponent<UIProgressBar>();
	}

	static string Sliders () {
		return string.Format("({0:0.00}, {1:0.00}, {2:0.00})", Slider(Showroom().redUIScrollbarGo).value, Slider(Showroom().greenUIScrollbarGo).value, Slider(Showroom().blueUIScrollbarGo).value);
	}

	static Color Body (int body) {
		return Showroom().carsBodies[body].GetComponent<Renderer>().material.color;
	}

	static void Car (string heading) {
		// FindIndex gives -1 when no car is active.
		Console.WriteLine("{0}: car label '{1}', car {2} shown, selectedCarPref {3}, colour panel alpha {4:0.00}", heading, Label(Showroom().carNameLabelGo),
			Array.FindIndex(Showroom().cars, car => car.activeSelf), PlayerPrefs.GetInt("selectedCarPref", 0), Showroom().containerColors.GetComponent<TweenAlpha>().value);
	}

	static void Nametags (string heading) {
		foreach (Nametag nametag in new[] { Scenes.myCar, Scenes.otherCar }) {
			// The owner's name is the one Scenes.Car gave, and each tag's active state shows
			// whether it is visible.
			Console.WriteLine("{0}: {1}'s car, overhead tag '{2}' shown {3}, map tag '{4}' shown {5}", heading, nametag.photonView.owner.name,
				nametag.ownerName.text, nametag.ownerName.gameObject.activeSelf, nametag.ownerNameMap.text, nametag.ownerNameMap.gameObject.activeSelf);
		}
	}
}
