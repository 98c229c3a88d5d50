/*
 * Drives a level-select screen: after a half-second input lockout, a held mouse button over a GUI
 * element is checked against the camera's GUILayer. Level buttons, back, and arrow buttons each
 * load a scene. guis, load and select must be set by Main before Update runs.
 */
using UnityEngine;

public class sel_level : MonoBehaviour {
	private GUILayer guis;
	private string names;
	private GameObject load;
	private GUITexture select;
	public string prefix1;
	private float timer;

	void Start () {

	}

	void Update () {
		// Input is ignored until 0.5 seconds of frames have passed, so a click carried over from
		// the previous scene is not taken as a choice.
		if(timer < 0.5f) timer += Time.deltaTime;
		else if(Input.GetMouseButton(0) && guis.HitTest(Input.mousePosition) != null) {
			// Only GUITextures with alpha exactly 0.55 count as level buttons; the back and arrow
			// buttons are dimmed to 0.2 when clicked.
			if(guis.HitTest(Input.mousePosition).guiTexture != null && guis.HitTest(Input.mousePosition).guiTexture.color.a == 0.55f) {
				// Button "1" on the "cat" screen opens the intro scene instead of a numbered
				// level.
				if(guis.HitTest(Input.mousePosition).name == "1" && prefix1 == "cat") {
					guis.HitTest(Input.mousePosition).guiTexture.texture = select.guiTexture.texture;
					// A "sounds" value of 0 means sound is on.
					if(PlayerPrefs.GetInt("sounds") == 0) audio.Play();
					Vector3 loadPos = load.transform.position;
					loadPos.y = 0;
					load.transform.position = loadPos;
					Application.LoadLevel("_cat_intro");
				}
				else {
					guis.HitTest(Input.mousePosition).guiTexture.texture = select.guiTexture.texture;
					names = guis.HitTest(Input.mousePosition).name;
					if(PlayerPrefs.GetInt("sounds") == 0) audio.Play();
					Vector3 loadPos1 = load.transform.position;
					loadPos1.y = 0;
					load.transform.position = loadPos1;
					// The scene name is the prefix followed by the button's object name, for
					// example "for" and "3" give "for3".
					Application.LoadLevel(prefix1 + names);
		
				}
			}

			if(guis.HitTest(Input.mousePosition).name == "back") {
					float alphaC = 0.2f;
					Color colorC = guis.HitTest(Input.mousePosition).guiTexture.color;
					colorC.a = alphaC;
					guis.HitTest(Input.mousePosition).guiTexture.color = colorC;
					Application.LoadLevel("main_menu");
			
			}
			if(guis.HitTest(Input.mousePosition).name == "arrow_r") {
				float alpha = 0.2f;
				Color color = guis.HitTest(Input.mousePosition).guiTexture.color;
				color.a = alpha;
				guis.HitTest(Input.mousePosition).guiTexture.color = color;
				if(PlayerPrefs.GetInt("sounds") == 0) guis.HitTest(Input.mousePosition).gameObject.audio.Play();
				// Each prefix maps to a fixed select scene: right goes cat to 2, for to 3, cem to
				// 1.
				if(prefix1 == "cat") Application.LoadLevel("SelectLevel_2");
				if(prefix1 == "for") Application.LoadLevel("SelectLevel_3");
				if(prefix1 == "cem") Application.LoadLevel("SelectLevel_1");
			}
			if(guis.HitTest(Input.mousePosition).name == "arrow_l") {
				float alphaL = 0.2f;
				Color colorL = guis.HitTest(Input.mousePosition).guiTexture.color;
				colorL.a = alphaL;
				guis.HitTest(Input.mousePosition).guiTexture.color = colorL;
				if(PlayerPrefs.GetInt("sounds") == 0) guis.HitTest(Input.mousePosition).gameObject.audio.Play();
				// Left uses the reverse mapping: cat to 3, for to 1, cem to 2.
				if(prefix1 == "cat") Application.LoadLevel("SelectLevel_3");
				if(prefix1 == "for") Application.LoadLevel("SelectLevel_1");
				if(prefix1 == "cem") Application.LoadLevel("SelectLevel_2");
			}

		}
	}

	public void Main () {
		guis = Camera.main.GetComponent<GUILayer>();
		load = GameObject.Find("load");
		select = GameObject.Find("select").guiTexture;
	}
}
