/*
 * One script serves every menu item, and each instance's flags decide what a click does. It shows
 * saved-language text on whichever text meshes are assigned and stores the chosen language under
 * "lang". The Continue item is greyed out when no progress has been saved.
 */
using UnityEngine;

public class menucontrol : MonoBehaviour {
	public bool newGame = true;
	public TextMesh new_game = new TextMesh();
	public bool continueGame = false;
	public TextMesh continue_game = new TextMesh();
	public bool exitGame = false;
	public TextMesh exit_game = new TextMesh();
	public bool howToPlay = false;
	public TextMesh how_to_play= new TextMesh();
	public bool goBack = false;
	public bool settings = false;
	public TextMesh settings_game = new TextMesh();
	public TextMesh lang = new TextMesh();
	public TextMesh back = new TextMesh();
	public bool ru = false;
	public bool en = false;

	private bool available = true;
	void Start () {
		Screen.showCursor = true;
		// A missing "level" key reads as 0, so on first run Continue turns grey and its hover
		// colouring is switched off; available only gates that hover colouring.
		if (continueGame && PlayerPrefs.GetInt("level") <= 0) {
			available = false;
			renderer.material.color = Color.grey;
		}
		// Any stored value other than "RU", including none, falls back to English, which writes
		// "EN" back.
		if (PlayerPrefs.GetString ("lang") == "RU") {
			setRussian ();
		} else if (PlayerPrefs.GetString ("lang") == "EN") {
			setEnglish ();
		} else{ 
			setEnglish();
		}
	}
	
	void Update () {
	
	}

	void OnMouseUp(){
		// The flags are tested in this order, and the first true one decides the action.
		if (newGame) {
			Application.LoadLevel("levelselect");
		} else if (continueGame) {
			int level = PlayerPrefs.GetInt ("level");
			// Continue loads the scene numbered one past the highest saved level; a saved 5 loads
			// "6".
			Application.LoadLevel(level+1+string.Empty);
		} else if (exitGame) {
			Application.Quit();
		} else if (howToPlay) {
			Application.LoadLevel("help");
		} else if (settings) {
			Application.LoadLevel("settings");
		} else if (goBack) {
			Application.LoadLevel("menu");
		} else if (ru) {
			setRussian();
		} else if (en) {
			setEnglish();
		}
		
	}



	void OnMouseEnter(){
		if (available) {
			gameObject.renderer.material.color = Color.gray;
		}
	}
	void OnMouseExit(){
		if (available) {
			gameObject.renderer.material.color = Color.white;
		}
	}

	private void setRussian() {
		// Each label is checked on its own, so an item with only some text meshes assigned still
		// switches language.
		if (new_game != null) {
			new_game.text = "Выбрать уровень";
		}
		if (continue_game != null) {
			continue_game.text = "Продолжить";
		}
		if (how_to_play != null) {
			how_to_play.text = "Помощь";
		}
		if (exit_game != null) {
			exit_game.text = "Выйти";
		}
		if (settings_game != null) {
			settings_game.text = "Настройки";
		}
		if (lang != null) {
			lang.text = "Язык";
		}
		if (back != null) {
			back.text = "Назад";
		}
		// Storing the choice lets menu items in later scenes apply it in their Start.
		PlayerPrefs.SetString ("lang", "RU");
	}

	private void setEnglish() {
		if (new_game != null) {
			new_game.text = "Select level";
		}
		if (continue_game != null) {
			continue_game.text = "Continue";
		}
		if (how_to_play != null) {
			how_to_play.text = "How to play";
		}
		if (exit_game != null) {
			exit_game.text = "Exit";
		}
		if (settings_game != null) {
			settings_game.text = "Settings";
		}
		if (lang != null) {
			lang.text = "Language";
		}
		if (back != null) {
			back.text = "Back";
		}
		PlayerPrefs.SetString ("lang", "EN");
	}
}
