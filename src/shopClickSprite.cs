/*
 * Drives one clickable shop sprite, and every instance shares its state through PlayerPrefs. Each
 * frame it eases the shop camera toward the target stored in STORECAM_X/Y/Z, recomputes upgrade
 * prices as 400 times the stored level, and rewrites its label and tint from the purchase flags
 * and the current selection. A click either stores this sprite's moveTo as the new camera target,
 * or, when moveOrNot is false, performs its option: going home, buying an upgrade, the power-up
 * unlock, a skin or a color. Purchases deduct from TOTALPOINTS. OnMouseDown relies on the prices
 * that the last Update computed.
 */
using UnityEngine;

public class shopClickSprite : MonoBehaviour {
	public Transform camera;
	public Vector3 moveTo;
	/// <summary>
	/// The target is read back from PlayerPrefs every frame, so a click on any instance moves the
	/// camera for all of them.
	/// </summary>
	private Vector3 moveToPref;
	public bool isSkin, isColor;
	public GameObject dotPWU;
	public string option;
	private UnityEngine.UI.Text textUpgrade;
	private bool move;
	/// <summary>
	/// These are refreshed in each Update and read by OnMouseDown, so a click uses the prices from
	/// the most recent frame.
	/// </summary>
	private int preisLvFreeze, preisLvBomb, preisLvOther;

	/// <summary>
	/// True makes a click only store the camera target; false makes a click perform the action
	/// named by option.
	/// </summary>
	public bool moveOrNot = true;

	// Use this for initialization
	void Start () {
		// Runs on every shop load: the first skin and first color are always marked owned, so they
		// can be selected without buying, and the camera target is reset to (0, 0, -10).
		PlayerPrefs.SetString ("SKIN_0_BUY_B", "true");
		PlayerPrefs.SetString ("COLOR_1_BUY_B", "true");

		PlayerPrefs.SetFloat ("STORECAM_X", 0);
		PlayerPrefs.SetFloat ("STORECAM_Y", 0);
		PlayerPrefs.SetFloat ("STORECAM_Z", -10);
		// Requires a first child that has its own first child; if that grandchild has no Text,
		// this stays null and the upgrade labels below are skipped.
		textUpgrade = gameObject.transform.GetChild (0).GetChild (0).gameObject.GetComponent<UnityEngine.UI.Text> ();
	}
	
	// Update is called once per frame
	void Update () {
		moveToPref = new Vector3 (PlayerPrefs.GetFloat ("STORECAM_X", 0), PlayerPrefs.GetFloat ("STORECAM_Y", 0), PlayerPrefs.GetFloat ("STORECAM_Z", -10));
		// Using deltaTime as the Lerp factor moves the camera a fraction of the remaining gap each
		// frame, about 1/60 of it at 60 fps, so it slows as it nears the target.
		camera.position = Vector3.Lerp (camera.position, moveToPref, 1f * Time.deltaTime);	

		// Example: a stored level of 3 gives a price of 1200; a missing key counts as level 1,
		// which gives 400.
		preisLvFreeze = 400 * PlayerPrefs.GetInt ("FREEZE_LV", 1);
		preisLvBomb = 400 * PlayerPrefs.GetInt ("BOMB_LV", 1);
		preisLvOther = 400 * PlayerPrefs.GetInt ("OTHER_LV", 1);

		move = false;

		//abfrage für shopping
		if (isSkin) {
			// The owned flag key is option plus "_B", for example SKIN_3_BUY_B; owned items show
			// an empty label and unowned ones show the 2500 price.
			if (PlayerPrefs.GetString (option + "_B", "false").Equals ("true")) {
				gameObject.transform.GetChild (0).GetChild (0).gameObject.GetComponent<UnityEngine.UI.Text> ().text = "";
			} else {
				gameObject.transform.GetChild (0).GetChild (0).gameObject.GetComponent<UnityEngine.UI.Text> ().text = "2500 P";
			}
		} 

		// This check comes before the isColor branch, so the selected color shows "!" instead of
		// its owned or price text.
		if (option.Equals (PlayerPrefs.GetString("CURRENT_COLOR", "COLOR_1") + "_BUY")) {
			gameObject.transform.GetChild (0).GetChild (0).gameObject.GetComponent<UnityEngine.UI.Text> ().text = "!";
		} else if (isColor) {
			if (PlayerPrefs.GetString (option + "_B", "false").Equals ("true")) {
				gameObject.transform.GetChild (0).GetChild (0).gameObject.GetComponent<UnityEngine.UI.Text> ().text = "";
			} else {
				gameObject.transform.GetChild (0).GetChild (0).gameObject.GetComponent<UnityEngine.UI.Text> ().text = "2500 P";
			}
		} 
			
		// The selected skin gets the first tint and every other skin button gets the second;
		// sprites that are not skins keep their color.
		if (option.Equals (PlayerPrefs.GetString("CURRENT_SKIN", "SKIN_0") + "_BUY")) {
			GetComponent<SpriteRenderer> ().color = new Color (201f/255f, 59f/255f, 59f/255f);
		} else if (isSkin) {
			GetComponent<SpriteRenderer> ().color = new Color (119f/255f, 185f/255f, 76f/255f);
		}

		// These run after the skin and color text, so an upgrade button's label ends as price plus
		// level, for example "800P\nLV 2" when FREEZE_LV is 2.
		if (textUpgrade != null) {
			if (option.Equals ("FREEZE_UP")) {
				gameObject.transform.GetChild (0).GetChild (0).gameObject.GetComponent<UnityEngine.UI.Text> ().text = preisLvFreeze.ToString() + "P\nLV " + PlayerPrefs.GetInt ("FREEZE_LV", 1);
			}
			if (option.Equals ("BOMB_UP")) {
				gameObject.transform.GetChild (0).GetChild (0).gameObject.GetComponent<UnityEngine.UI.Text> ().text = preisLvBomb.ToString() + "P\nLV " + PlayerPrefs.GetInt ("BOMB_LV", 1);
			}
			if (option.Equals ("OTHER_UP")) {
				gameObject.transform.GetChild (0).GetChild (0).gameObject.GetComponent<UnityEngine.UI.Text> ().text = preisLvOther.ToString() + "P\nLV " + PlayerPrefs.GetInt ("OTHER_LV", 1);
			}
		}

		// The marker stays visible until the power-up unlock has been bought.
		if (dotPWU != null) {
			if (PlayerPrefs.GetString ("PWU_BUY", "false").Equals ("true")) {
				dotPWU.SetActive(false);
			} else {
				dotPWU.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Unity calls this when the sprite is clicked, which needs a collider on the object.
	/// </summary>
	public void OnMouseDown() {
		Debug.Log ("MouseDown");
		// Only the shared target is stored here; the Update of each instance then eases the camera
		// toward it.
		if (moveOrNot) {
			PlayerPrefs.SetFloat ("STORECAM_X", moveTo.x);
			PlayerPrefs.SetFloat ("STORECAM_Y", moveTo.y);
			PlayerPrefs.SetFloat ("STORECAM_Z", moveTo.z);
		}else {
			// No other option matches HOME, so the checks below do nothing for this button.
			if (option.Equals ("HOME")) {
				UnityEngine.SceneManagement.SceneManager.LoadScene ("StartScreen");
			}

			//abfrage für upgrade
			if (PlayerPrefs.GetString ("PWU_BUY", "false").Equals ("true")) {
				if (option.Equals ("FREEZE_UP") && preisLvFreeze <= PlayerPrefs.GetInt ("TOTALPOINTS", 0)) {
					PlayerPrefs.SetInt ("FREEZE_LV", PlayerPrefs.GetInt ("FREEZE_LV", 1) + 1);
					PlayerPrefs.SetInt ("TOTALPOINTS", PlayerPrefs.GetInt ("TOTALPOINTS", 0) - preisLvFreeze);
				}
				if (option.Equals ("BOMB_UP") && preisLvBomb <= PlayerPrefs.GetInt ("TOTALPOINTS", 0)) {
					PlayerPrefs.SetInt ("BOMB_LV", PlayerPrefs.GetInt ("BOMB_LV", 1) + 1);
					PlayerPrefs.SetInt ("TOTALPOINTS", PlayerPrefs.GetInt ("TOTALPOINTS", 0) - preisLvBomb);
				}
				if (option.Equals ("OTHER_UP") && preisLvOther <= PlayerPrefs.GetInt ("TOTALPOINTS", 0)) {
					PlayerPrefs.SetInt ("OTHER_LV", PlayerPrefs.GetInt ("OTHER_LV", 1) + 1);
					PlayerPrefs.SetInt ("TOTALPOINTS", PlayerPrefs.GetInt ("TOTALPOINTS", 0) - preisLvOther);
				}
			}

			//abfrage pwu kaufen
			if (option.Equals ("BUY_PWU") && 1500 <= PlayerPrefs.GetInt("TOTALPOINTS", 0)) {
				PlayerPrefs.SetString ("PWU_BUY", "true");
				PlayerPrefs.SetInt ("TOTALPOINTS", PlayerPrefs.GetInt ("TOTALPOINTS", 0) - 1500);
			}

			//abfrage für skins kaufen oder wählen
			if (option.Equals ("SKIN_0_BUY")) {
				// A missing key reads as "false"; any stored value other than "false" counts as
				// owned.
				if (PlayerPrefs.GetString ("SKIN_0_BUY_B", "false").Equals ("false") ){
					if (2500 <= PlayerPrefs.GetInt ("TOTALPOINTS", 0)) {
						PlayerPrefs.SetString ("SKIN_0_BUY_B", "true");
						PlayerPrefs.SetInt ("TOTALPOINTS", PlayerPrefs.GetInt ("TOTALPOINTS", 0) - 2500);
					}
				} else {
					// Start always marks this skin owned, so a click on it goes straight to this
					// selection.
					PlayerPrefs.SetString ("CURRENT_SKIN", "SKIN_0");
				}
			}
			if (option.Equals ("SKIN_1_BUY")) {
				if (PlayerPrefs.GetString ("SKIN_1_BUY_B", "false").Equals ("false") ){
					if (2500 <= PlayerPrefs.GetInt ("TOTALPOINTS", 0)) {
						PlayerPrefs.SetString ("SKIN_1_BUY_B", "true");
						PlayerPrefs.SetInt ("TOTALPOINTS", PlayerPrefs.GetInt ("TOTALPOINTS", 0) - 2500);
					}
				} else {
					PlayerPrefs.SetString ("CURRENT_SKIN", "SKIN_1");
				}
			}
			if (option.Equals ("SKIN_2_BUY")) {
				if (PlayerPrefs.GetString ("SKIN_2_BUY_B", "false").Equals ("false") ){
					if (2500 <= PlayerPrefs.GetInt ("TOTALPOINTS", 0)) {
						PlayerPrefs.SetString ("SKIN_2_BUY_B", "true");
						PlayerPrefs.SetInt ("TOTALPOINTS", PlayerPrefs.GetInt ("TOTALPOINTS", 0) - 2500);
					}
				} else {
					PlayerPrefs.SetString ("CURRENT_SKIN", "SKIN_2");
				}
			}
			if (option.Equals ("SKIN_3_BUY")) {
				if (PlayerPrefs.GetString ("SKIN_3_BUY_B", "false").Equals ("false") ){
					if (2500 <= PlayerPrefs.GetInt ("TOTALPOINTS", 0)) {
						PlayerPrefs.SetString ("SKIN_3_BUY_B", "true");
						PlayerPrefs.SetInt ("TOTALPOINTS", PlayerPrefs.GetInt ("TOTALPOINTS", 0) - 2500);
					}
				} else {
					PlayerPrefs.SetString ("CURRENT_SKIN", "SKIN_3");
				}
			}
			if (option.Equals ("SKIN_4_BUY")) {
				if (PlayerPrefs.GetString ("SKIN_4_BUY_B", "false").Equals ("false") ){
					if (2500 <= PlayerPrefs.GetInt ("TOTALPOINTS", 0)) {
						PlayerPrefs.SetString ("SKIN_4_BUY_B", "true");
						PlayerPrefs.SetInt ("TOTALPOINTS", PlayerPrefs.GetInt ("TOTALPOINTS", 0) - 2500);
					}
				} else {
					PlayerPrefs.SetString ("CURRENT_SKIN", "SKIN_4");
				}
			}
			if (option.Equals ("SKIN_5_BUY")) {
				if (PlayerPrefs.GetString ("SKIN_5_BUY_B", "false").Equals ("false") ){
					if (2500 <= PlayerPrefs.GetInt ("TOTALPOINTS", 0)) {
						PlayerPrefs.SetString ("SKIN_5_BUY_B", "true");
						PlayerPrefs.SetInt ("TOTALPOINTS", PlayerPrefs.GetInt ("TOTALPOINTS", 0) - 2500);
					}
				} else {
					PlayerPrefs.SetString ("CURRENT_SKIN", "SKIN_5");
				}
			}
			if (option.Equals ("SKIN_6_BUY")) {
				if (PlayerPrefs.GetString ("SKIN_6_BUY_B", "false").Equals ("false") ){
					if (2500 <= PlayerPrefs.GetInt ("TOTALPOINTS", 0)) {
						PlayerPrefs.SetString ("SKIN_6_BUY_B", "true");
						PlayerPrefs.SetInt ("TOTALPOINTS", PlayerPrefs.GetInt ("TOTALPOINTS", 0) - 2500);
					}
				} else {
					PlayerPrefs.SetString ("CURRENT_SKIN", "SKIN_6");
				}
			}
			if (option.Equals ("SKIN_7_BUY")) {
				if (PlayerPrefs.GetString ("SKIN_7_BUY_B", "false").Equals ("false") ){
					if (2500 <= PlayerPrefs.GetInt ("TOTALPOINTS", 0)) {
						PlayerPrefs.SetString ("SKIN_7_BUY_B", "true");
						PlayerPrefs.SetInt ("TOTALPOINTS", PlayerPrefs.GetInt ("TOTALPOINTS", 0) - 2500);
					}
				} else {
					PlayerPrefs.SetString ("CURRENT_SKIN", "SKIN_7");
				}
			}
			if (option.Equals ("SKIN_8_BUY")) {
				if (PlayerPrefs.GetString ("SKIN_8_BUY_B", "false").Equals ("false") ){
					if (2500 <= PlayerPrefs.GetInt ("TOTALPOINTS", 0)) {
						PlayerPrefs.SetString ("SKIN_8_BUY_B", "true");
						PlayerPrefs.SetInt ("TOTALPOINTS", PlayerPrefs.GetInt ("TOTALPOINTS", 0) - 2500);
					}
				} else {
					PlayerPrefs.SetString ("CURRENT_SKIN", "SKIN_8");
				}
			}
			if (option.Equals ("SKIN_9_BUY")) {
				if (PlayerPrefs.GetString ("SKIN_9_BUY_B", "false").Equals ("false") ){
					if (2500 <= PlayerPrefs.GetInt ("TOTALPOINTS", 0)) {
						PlayerPrefs.SetString ("SKIN_9_BUY_B", "true");
						PlayerPrefs.SetInt ("TOTALPOINTS", PlayerPrefs.GetInt ("TOTALPOINTS", 0) - 2500);
					}
				} else {
					PlayerPrefs.SetString ("CURRENT_SKIN", "SKIN_9");
				}
			}
			if (option.Equals ("SKIN_10_BUY")) {
				if (PlayerPrefs.GetString ("SKIN_10_BUY_B", "false").Equals ("false") ){
					if (2500 <= PlayerPrefs.GetInt ("TOTALPOINTS", 0)) {
						PlayerPrefs.SetString ("SKIN_10_BUY_B", "true");
						PlayerPrefs.SetInt ("TOTALPOINTS", PlayerPrefs.GetInt ("TOTALPOINTS", 0) - 2500);
					}
				} else {
					PlayerPrefs.SetString ("CURRENT_SKIN", "SKIN_10");
				}
			}

			//farben
			if (option.Equals ("COLOR_1_BUY")) {
				if (PlayerPrefs.GetString ("COLOR_1_BUY_B", "false").Equals ("false") ){
					if (2500 <= PlayerPrefs.GetInt ("TOTALPOINTS", 0)) {
						PlayerPrefs.SetString ("COLOR_1_BUY_B", "true");
						PlayerPrefs.SetInt ("TOTALPOINTS", PlayerPrefs.GetInt ("TOTALPOINTS", 0) - 2500);
					}
				} else {
					PlayerPrefs.SetString ("CURRENT_COLOR", "COLOR_1");
				}
			}
			if (option.Equals ("COLOR_2_BUY")) {
				if (PlayerPrefs.GetString ("COLOR_2_BUY_B", "false").Equals ("false") ){
					if (2500 <= PlayerPrefs.GetInt ("TOTALPOINTS", 0)) {
						PlayerPrefs.SetString ("COLOR_2_BUY_B", "true");
						PlayerPrefs.SetInt ("TOTALPOINTS", PlayerPrefs.GetInt ("TOTALPOINTS", 0) - 2500);
					}
				} else {
					PlayerPrefs.SetString ("CURRENT_COLOR", "COLOR_2");
				}
			}
			if (option.Equals ("COLOR_3_BUY")) {
				if (PlayerPrefs.GetString ("COLOR_3_BUY_B", "false").Equals ("false") ){
					if (2500 <= PlayerPrefs.GetInt ("TOTALPOINTS", 0)) {
						PlayerPrefs.SetString ("COLOR_3_BUY_B", "true");
						PlayerPrefs.SetInt ("TOTALPOINTS", PlayerPrefs.GetInt ("TOTALPOINTS", 0) - 2500);
					}
				} else {
					PlayerPrefs.SetString ("CURRENT_COLOR", "COLOR_3");
				}
			}
			if (option.Equals ("COLOR_4_BUY")) {
				if (PlayerPrefs.GetString ("COLOR_4_BUY_B", "false").Equals ("false") ){
					if (2500 <= PlayerPrefs.GetInt ("TOTALPOINTS", 0)) {
						PlayerPrefs.SetString ("COLOR_4_BUY_B", "true");
						PlayerPrefs.SetInt ("TOTALPOINTS", PlayerPrefs.GetInt ("TOTALPOINTS", 0) - 2500);
					}
				} else {
					PlayerPrefs.SetString ("CURRENT_COLOR", "COLOR_4");
				}
			}
		}
	}
}
