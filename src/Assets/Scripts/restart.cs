/*
 * Reloads the scene on touching a Respawn-tagged collider, destroys the assigned object at trigger
 * "des", and returns to the menu at trigger "theend".
 */
using UnityEngine;

namespace biker{
	public class restart : MonoBehaviour {
		public GameObject obj;
		void Start () {
		
		}
		void Update () {
		
		}

		void OnCollisionEnter (Collision col) {
			if (col.collider.tag == "Respawn") {
				Restart();
			}
		}

		void OnTriggerEnter (Collider col) {
			if (col.name == "des") {
				Destroy(obj);
			} else if (col.name == "theend") {
				Application.LoadLevel("menu");
			}

		}
		public void Restart(){
			Application.LoadLevel(Application.loadedLevel);
		}
	}
}
