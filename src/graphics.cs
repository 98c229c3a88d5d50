/*
 * Reads the "lowcpu" and "sounds" PlayerPrefs flags at start to strip effects and stop audio, with
 * separate handling for the main menu and other levels.
 */
using UnityEngine;

public class graphics : MonoBehaviour {
	public GameObject rw;
	public GameObject frazi;
	public GameObject hp_text;

	void Start () {
		if(Application.loadedLevelName == "main_menu") {
			GameObject DustStorm = GameObject.Find("Dust Storm");
			GameObject SoapBubbles = GameObject.Find("Soap Bubbles");
			if(PlayerPrefs.GetInt("lowcpu") == 1) {
				Destroy(DustStorm);
				Destroy(SoapBubbles);
			}
			// Here a "sounds" value of 1 stops the audio.
			if(PlayerPrefs.GetInt("sounds") == 1) audio.Stop();
		}
		else {
			Destroy(hp_text);
			if(PlayerPrefs.GetInt("lowcpu") == 1) {
				// Scans every GameObject in the scene, removing those named "Sparks" and "Smoke
				// Trail" and replacing each "Cube" with a copy of rw at its position.
				GameObject[] listGO = FindObjectsOfType(typeof(GameObject)) as GameObject[];
				foreach(GameObject go in listGO) {
					if(go.name == "Sparks") Destroy(go);
					if(go.name == "Smoke Trail") Destroy(go);
					if(go.name == "Cube") {
						Instantiate(rw, go.transform.position, rw.transform.rotation);
						Destroy(go);
					}
				}
				if(frazi.transform.localEulerAngles.x > 49) Destroy(frazi.gameObject);
				audio.Stop();
			}
			else Destroy(this);
		}
	}

	void Update () {
		
	}

	public void Main () {
		rw = GameObject.Find("replace_wall");
		frazi = GameObject.Find("frazi");
		hp_text = GameObject.Find("hp_text");
	}
}
