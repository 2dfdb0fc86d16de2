/*
 * On a Player-tagged trigger hit, records level progress and loads the next numbered scene.
 */
using UnityEngine;

namespace Biker{
	public class flag : MonoBehaviour {
		public int level = 1;

		void Start () {
		
		}
		
		void Update () {
		
		}

		void OnTriggerEnter(Collider col) {
			if (col.tag == "Player") {
				Save ();
			}
		}

		public void Save(){
			// Saved progress only rises, so replaying an earlier level keeps the higher value.
			if (PlayerPrefs.GetInt ("level") < level) {
				PlayerPrefs.SetInt ("level", level);
			}
			print ("Saved");
			// Level 20 loads scene "21", and level 21 returns to level selection.
			if (level < 21) {
				Application.LoadLevel ((level+1).ToString ());
			} else {
				Application.LoadLevel ("levelselect");
			}
			Destroy (collider);
		}
	}
}
