using UnityEngine;
using Biker;
using biker;
using Xunit;
using static Host;
using static Xunit.Assert;

// One class: the tests share the stand-in's statics.
public class GameTests {
	/// <summary>
	/// Runs before every test; statics it does not reset, such as Input.axes or Application.quit,
	/// carry over between tests.
	/// </summary>
	public GameTests() {
		PlayerPrefs.DeleteAll();
		Load("menu");
	}

	static void Loads(string level, string item) {
		Click(item);
		Equal(level, Application.loadedLevelName);
	}

	static bike Bike() {
		Load("1");
		return Find("bike").GetComponent<bike>();
	}

	[Fact]
	public void MenuItemsLoadTheirScreensAndExitQuits() {
		Loads("levelselect", "newGame");
		Loads("help", "howToPlay");
		Loads("settings", "settings");
		// With goBack set, clicking this language item is expected to load the menu.
		Find("en").GetComponent<menucontrol>().goBack = true;
		Loads("menu", "en");
		Click("exitGame");
		True(Application.quit && Screen.showCursor);
	}

	[Fact]
	public void HoverGreysAMenuItemAndLeavingWhitensIt() {
		GameObject item = Find("newGame");
		item.SendMessage("OnMouseEnter");
		Equal(Color.gray, item.renderer.material.color);
		item.SendMessage("OnMouseExit");
		Equal(Color.white, item.renderer.material.color);
	}

	[Fact]
	public void ContinueIsGreyedWithoutSaveAndLoadsTheLevelAfterTheSaved() {
		Find("continueGame").SendMessage("OnMouseExit");
		Equal(Color.grey, Find("continueGame").renderer.material.color);
		PlayerPrefs.SetInt("level", 4);
		// Saved level 4 makes Continue load "5".
		Loads("5", "continueGame");
	}

	[Fact]
	public void LanguageItemsRelabelTheMenuAndStartShowsTheSavedOne() {
		Click("ru");
		Load("menu");
		Equal("Выбрать уровень; Продолжить; Помощь; Настройки; Выйти; Язык; ", Labels());
		Null(Find("ru").GetComponent<menucontrol>().back.text);
		Click("en");
		Equal("EN", PlayerPrefs.GetString("lang"));
	}

	[Fact]
	public void ForwardRampsTheBackWheelBackwardBrakesAndTheWheelsAndCameraFollow() {
		bike b = Bike();
		b.frontWheel.ground = new Vector3(0, -1, 0);
		b.forward();
		for (int i = 0; i < 15; i++) Step();
		Equal(-20, b.backWheel.motorTorque);
		Equal(40, b.Effect.particleCount);
		// The expected -0.5 is the ground y of -1 plus the 0.5 front collider radius set in
		// Host.Level.
		Equal(-0.5f, b.frontWheelC.position.y);
		Equal(1.5f, b.camera.transform.position.y);
		Equal(88.5f, b.moon.position.x);
		b.backward();
		Step();
		Equal(20, b.backWheel.brakeTorque);
	}

	[Fact]
	public void EngineSwitchesToMotor2AtFullThrottle() {
		motor engine = Bike().GetComponent<motor>();
		Input.axes["Vertical"] = 1;
		Step();
		Same(engine.motor2, engine.audio.clip);
		True(engine.audio.loop && engine.audio.isPlaying);
	}

	[Fact]
	public void PlayerAtTheFlagSavesTheLevelAndLoadsTheNext() {
		Collider player = Bike().collider;
		Find("flag").SendMessage("OnTriggerEnter", player);
		Equal(1, PlayerPrefs.GetInt("level"));
		Equal("2", Application.loadedLevelName);
		Null(Find("flag").GetComponent<Collider>());
	}

	[Fact]
	public void HudRestartsAndExits() {
		Bike();
		Press(20, 20);
		True(Application.isLoadingLevel);
		// Press does not step, so the restart from the first press is still pending when the exit
		// press sets the name to "menu".
		Press(100, 20);
		Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void HazardsRestartDestroyOrEndTheLevel() {
		GameObject player = Bike().gameObject;
		Collider hazard = Find("flag").GetComponent<Collider>();
		hazard.gameObject.tag = "Respawn";
		player.SendMessage("OnCollisionEnter", new Collision { collider = hazard });
		True(Application.isLoadingLevel);
		player.GetComponent<restart>().obj = Find("tile");
		hazard.name = "des";
		player.SendMessage("OnTriggerEnter", hazard);
		// A destroyed object compares equal to null through the stub's == operator.
		True(Find("tile") == null);
		hazard.name = "theend";
		player.SendMessage("OnTriggerEnter", hazard);
		Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void TileLoopsItsAnimation() {
		Bike();
		Animation tile = Find("tile").GetComponent<Animation>();
		True(tile.wrapMode == WrapMode.Loop && tile.isPlaying);
	}

	[Fact]
	public void WakeRejoinsSharedVerticesBelowAtAnyDepth() {
		Bike();
		Vector3[] vertices = Find("ramp copy").GetComponent<pb_Object>().vertices;
		Equal(vertices[0], vertices[1]);
	}
}
