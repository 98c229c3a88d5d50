/*
 * After timer runs out, fades in the "blp" GUITexture at 0.3 alpha per second, then loads the next
 * level by build index.
 */
using UnityEngine;

public class anim_lvl_1 : MonoBehaviour {
	public float timer;
	private GUITexture bp;

	void Start () {
	}

	void Update () {
		timer -= Time.deltaTime;
		if(timer < 0) {
			float alphaSet = bp.color.a + Time.deltaTime * 0.3f;
			Color colorSet = bp.color;
			colorSet.a = alphaSet;
			bp.color = colorSet;
		}
		
		// From alpha 0, crossing 0.5 takes about 1.7 seconds; bp must already be set by Main.
		if(bp.color.a > 0.5f) Application.LoadLevel(Application.loadedLevel + 1);
	}

	public void Main () {
		bp = GameObject.Find("blp").guiTexture;
	}
}
