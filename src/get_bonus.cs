/*
 * Handles a bonus that is collected once: its PlayerPrefs key under level_name records the pickup,
 * and a GUITexture then slides down and fades out.
 */
using UnityEngine;

public class get_bonus : MonoBehaviour {
	private GUITexture image_b;
	private GameObject hero;
	public string level_name;

	void Start () {
		// A stored value above 0 means the bonus was already collected, so it is removed at start.
		if(PlayerPrefs.GetInt(level_name) > 0) Destroy(this.gameObject);
		
	}

	void Update () {
		if(Vector3.Distance(hero.transform.position, this.transform.position) < 2) {
			PlayerPrefs.SetInt(level_name, 1);
			float y = image_b.transform.position.y - 1.0f;
			Vector3 imagePos = image_b.transform.position;
			imagePos.y = y;
			image_b.transform.position = imagePos;
			Vector3 bonusPos = this.transform.position;
			// Moving the bonus far away keeps the 2-unit distance check from firing again on later
			// frames.
			bonusPos.x = -100;
			this.transform.position = bonusPos;
		}
		// For example, an image at y 1.5 drops to 0.5 and fades from alpha 1 over five seconds;
		// hero and image_b must be set by Main first.
		if(image_b.transform.position.y < 1) {
			float alphaSet = image_b.color.a - Time.deltaTime * 0.2f;
			Color colorSet = image_b.color;
			colorSet.a = alphaSet;
			image_b.color = colorSet;
		}
	}

	public void Main () {
		image_b = GameObject.Find("image_b").guiTexture;
		hero = GameObject.Find("hero");
	}
}
