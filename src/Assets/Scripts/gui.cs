/*
 * Draws restart and exit icons at the top left, with label-less buttons over them that reload the
 * current scene or load the menu.
 */
using UnityEngine;

namespace biker{
	public class gui : MonoBehaviour {
		public GUISkin skin;
		public Texture restartTex;
		public Texture exitTex;
		void Start () {
		
		}
		
		void Update () {
		
		}
		
		void OnGUI() {
			GUI.skin = skin;
			if (restartTex != null) {
				GUI.DrawTexture(new Rect(10, 10, 64, 64), restartTex);
			}
			if (exitTex != null) {
				GUI.DrawTexture(new Rect(84, 10, 64, 64), exitTex);
			}
				// Empty labels let the textures drawn just before show through as the button
				// faces.
				if(GUI.Button(new Rect(10,10,64,64),string.Empty)) {
						Application.LoadLevel(Application.loadedLevel);
				}
				if(GUI.Button(new Rect(80,10,64,64),string.Empty)) {
						Application.LoadLevel("menu");
				}
		}
	}
}
