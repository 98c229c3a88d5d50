/*
 * Runs a level's on-screen interface in two phases switched by trig. While the level is playing,
 * it counts elapsed time into the t_time label and handles the pause, resume, restart, menu and
 * exit buttons. When the hero's rigidbody drag reaches 10, it stops the clock, shows the end
 * panel, saves the rank and unlocks next_level, then handles the end-panel buttons instead. Main
 * must fill every object reference before Update runs, and Start reads the stored rank that the
 * saving step compares against.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class guis : MonoBehaviour
{
	private GameObject hero;

	private GUITexture joy;

	private GUITexture joyc;

	private GameObject end;

	private GameObject ads;

	private GUITexture b_nl;

	private GUITexture b_sl;

	private GUITexture b_rl;

	private GUITexture b_pause;

	private GUITexture b_menu;

	private GUITexture b_resume;

	private GUITexture b_restart;

	private GUITexture b_exit;

	private GUITexture star1;

	private GUITexture star2;

	private GUITexture star3;

	public bool bonus;

	public float adst;

	private GUIText t_time;

	private int min;

	private string min_s;

	private int sec;

	private string sec_s;

	private int tap;

	private int save;

	public string next_level;

	public float st3;

	public float st2;

	public float st1;

	private int rank;

	public float time;

	private int trig;

	public virtual void Start()
	{
		rank = PlayerPrefs.GetInt(Application.loadedLevelName);
	}

	public virtual void Update()
	{
		// adst only grows while the end panel sits at y 0, the finished state. Pause and resume
		// park the panel at 2 and 1, so the ad timer stands still then.
		if (end.transform.position.y == 0f)
		{
			adst += Time.deltaTime;
		}
		// The ads object is shown at y 1 from 0.75 to 1.75 seconds after finishing, then moved off
		// to y -1.
		if (!(adst <= 0.75f) && !(adst >= 1.75f))
		{
			Vector3 vector = ads.transform.position;
			vector.y = 1;
			ads.transform.position = vector;
		}
		if (!(adst <= 1.75f))
		{
			Vector3 vector2 = ads.transform.position;
			vector2.y = -1;
			ads.transform.position = vector2;
		}
		if (trig == 0)
		{
			time += Time.deltaTime;
			sec = Mathf.FloorToInt(time);
			// sec / 60 is integer division. For time 75.38, sec is 75 and min is 1, so the label
			// reads 01:15:38, where the last part is hundredths.
			min = Mathf.FloorToInt(sec / 60);
			if (min < 10)
			{
				min_s = RuntimeServices.op_Addition("0", min);
			}
			else
			{
				min_s = RuntimeServices.op_Addition(string.Empty, min);
			}
			if (sec - min * 60 < 10)
			{
				sec_s = RuntimeServices.op_Addition("0", sec - min * 60);
			}
			else
			{
				sec_s = RuntimeServices.op_Addition(string.Empty, sec - min * 60);
			}
			t_time.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(min_s, ":"), sec_s), ":"), Mathf.FloorToInt((time - sec) * 100f));
		}
		// A drag of exactly 10 marks the finish. Setting trig to 1 makes this block run once and
		// stops the clock.
		if (trig == 0 && hero.rigidbody.drag == 10)
		{
			Color color = joy.color;
			color.a = 0;
			joy.color = color;
			Color color2 = joyc.color;
			color2.a = 0;
			joyc.color = color2;
			Vector3 vector = end.transform.position;
			vector.y = 0;
			end.transform.position = vector;
			trig = 1;
			// rank holds the value read in Start, and each write only raises it. The checks go
			// st1, st2, st3, so a faster time overwrites with a higher value; beating all three
			// stores 4.
			if (!(time >= st1) && rank < 2)
			{
				PlayerPrefs.SetInt(Application.loadedLevelName, 2);
			}
			if (!(time >= st2) && rank < 3)
			{
				PlayerPrefs.SetInt(Application.loadedLevelName, 3);
			}
			if (!(time >= st3) && rank < 4)
			{
				PlayerPrefs.SetInt(Application.loadedLevelName, 4);
			}
			// star1 takes star3's texture when time is over st1. Otherwise star2 and star3 each
			// take star1's texture when their threshold is beaten.
			if (!(time <= st1))
			{
				star1.texture = star3.texture;
			}
			else
			{
				if (!(time >= st2))
				{
					star2.texture = star1.texture;
				}
				if (!(time >= st3))
				{
					star3.texture = star1.texture;
				}
			}
			if (PlayerPrefs.GetInt(next_level) < 1)
			{
				PlayerPrefs.SetInt(next_level, 1);
			}
		}
		if (trig == 1)
		{
			if (save == 0)
			{
				save = 1;
			}
			// tap starts at 1 from Main and clears only on release, so a press still held when the
			// level ends cannot hit an end button.
			if (Input.GetMouseButton(0))
			{
				if (tap == 0)
				{
					if (b_nl.HitTest(Input.mousePosition))
					{
						Vector3 vector2 = end.transform.position;
						vector2.y = -1;
						end.transform.position = vector2;
						Application.LoadLevel(next_level);
					}
					if (b_sl.HitTest(Input.mousePosition))
					{
						Vector3 vector3 = end.transform.position;
						vector3.y = -1;
						end.transform.position = vector3;
						if (bonus)
						{
							Application.LoadLevel("bonus_lvls");
						}
						else
						{
							Application.LoadLevel("SelectLevel_1");
						}
					}
					if (b_rl.HitTest(Input.mousePosition))
					{
						Vector3 vector4 = end.transform.position;
						vector4.y = -1;
						end.transform.position = vector4;
						Application.LoadLevel(Application.loadedLevel);
					}
				}
			}
			else
			{
				tap = 0;
			}
		}
		else if (Input.GetMouseButton(0))
		{
			if (b_pause.HitTest(Input.mousePosition))
			{
				Vector3 vector5 = end.transform.position;
				vector5.y = 2;
				end.transform.position = vector5;
				// timeScale 0 also makes deltaTime 0, which freezes the clock. Restart and menu
				// set it back to 1 before loading, because timeScale carries over to the next
				// scene.
				Time.timeScale = 0f;
				Color color3 = joy.color;
				color3.a = 0;
				joy.color = color3;
				Color color4 = joyc.color;
				color4.a = 0;
				joyc.color = color4;
			}
			if (b_resume.HitTest(Input.mousePosition))
			{
				Vector3 vector6 = end.transform.position;
				vector6.y = 1;
				end.transform.position = vector6;
				Time.timeScale = 1f;
				Color color5 = joy.color;
				color5.a = 0.35f;
				joy.color = color5;
				Color color6 = joyc.color;
				color6.a = 0.35f;
				joyc.color = color6;
			}
			if (b_restart.HitTest(Input.mousePosition))
			{
				Time.timeScale = 1f;
				Application.LoadLevel(Application.loadedLevel);
			}
			if (b_menu.HitTest(Input.mousePosition))
			{
				Time.timeScale = 1f;
				Vector3 vector7 = end.transform.position;
				vector7.y = -1;
				end.transform.position = vector7;
				if (bonus)
				{
					Application.LoadLevel("bonus_lvls");
				}
				else
				{
					Application.LoadLevel("SelectLevel_1");
				}
			}
			if (b_exit.HitTest(Input.mousePosition))
			{
				Application.Quit();
			}
		}
	}

	public virtual void Main()
	{
		hero = GameObject.Find("hero");
		joy = GameObject.Find("joy").guiTexture;
		joyc = GameObject.Find("joy_center").guiTexture;
		end = GameObject.Find("end");
		ads = GameObject.Find("ads");
		b_nl = GameObject.Find("b_nl").guiTexture;
		b_sl = GameObject.Find("b_sl").guiTexture;
		b_rl = GameObject.Find("b_rl").guiTexture;
		b_pause = GameObject.Find("b_pause").guiTexture;
		b_menu = GameObject.Find("b_menu").guiTexture;
		b_resume = GameObject.Find("b_resume").guiTexture;
		b_restart = GameObject.Find("b_restart").guiTexture;
		b_exit = GameObject.Find("b_exit").guiTexture;
		star1 = GameObject.Find("star1").guiTexture;
		star2 = GameObject.Find("star2").guiTexture;
		star3 = GameObject.Find("star3").guiTexture;
		t_time = GameObject.Find("t_time").guiText;
		tap = 1;
	}
}
