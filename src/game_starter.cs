/*
 * Shows a mission briefing over a paused game and starts play when the player taps or clicks.
 * Unless play_it_is is set, Awake takes the level from GameManager, turning 0 into 1, and sets the
 * in-game GUI's Mode to -1. OnEnable freezes time on its first call. Start picks fog, ambient
 * light and directional lights by level and builds the briefing texts, which OnGUI draws scaled
 * from a 1280x800 layout. start_the_game restores time, disables this component and sets Mode to
 * 0.
 */
using UnityEngine;

public class game_starter : MonoBehaviour {

	InGameGUI gui_script;
	bool is_game_started;
	public bool play_it_is;
	/// <summary>
	/// Index into mission_statements. It stays 0 when play_it_is is set, so the first text is shown
	/// and Start takes the branch for levels up to 10.
	/// </summary>
	int level_no;

	public GUISkin skin;
	public Texture2D statement_bg;	
	public Rect statement_bgR;
	
	string[] mission_statements;
	public Rect start_briefing_labelR;	

	public GUIStyle touch_to_start;
	public Rect touch_to_startR;

	public GUIStyle touch;
	public Rect touchR;

	public Material sky_1;
	public Material sky_2;

	public GameObject Direction_light_1;
	public GameObject Direction_light_2;
	
	/// <summary>
	/// Reference resolution that the public Rects are laid out in. OnGUI scales them to the real
	/// screen size.
	/// </summary>
	float native_width = 1280;
	float native_height = 800;

	void Awake () {
		gui_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();
		if(!play_it_is) {
		  	level_no = GameManager.level_no;
			
			// Level 0 is treated as unset. Writing 1 back makes every script that reads
			// GameManager.level_no see the same level.
			if(level_no == 0) {
				level_no = 1;
				GameManager.level_no = level_no;
			}
			
			gui_script.Mode = -1;
		}
	}
	
	void OnEnable() {
		if(!is_game_started) {
			// The flag limits the pause to the first enable. If the component is enabled again
			// after start_the_game, time keeps running.
			is_game_started = true;
			Time.timeScale = 0;
		}
	}
	
	// Use this for initialization
	void Start () {
		
		
		// Levels above 10 get darker fog and ambient light, turn off the second directional light
		// and keep the current skybox. Levels 0 to 10 set sky_1 and turn on the first light.
		if(level_no > 10) {
			RenderSettings.fogColor = new Color(0.3372549f, 0.30980393f ,0.25882354f, 1);
			RenderSettings.ambientLight = new Color(0.20392157f,0.20392157f,0.20392157f,1);
			Direction_light_2.SetActive(false);
		}
		else{
			RenderSettings.skybox = sky_1;
			RenderSettings.fogColor = new Color(0.93333334f,0.75686276f,0.48235294f,1);
			RenderSettings.ambientLight = new Color(0.40392157f,0.34901962f,0.23529412f,1);					
			Direction_light_1.SetActive(true);
		}

	// Indexed directly by level_no, so it needs an entry for every level from 0 to 30. The
	// displayed number starts again at 1 for levels 11 and 21.
	mission_statements = new string[] {
	"level zero is selected",
	"                      1\n\nEnemies are advancing...\nEleminate all of them",
	"                      2\n\nEnemies are advancing...\nEleminate all of them",
	"                      3\n\nEnemies are advancing...\nEleminate all of them",
	"                      4\n\nEnemies are advancing...\nEleminate all of them",
	"                      5\n\nEnemies are advancing...\nEleminate all of them",
	"                      6\n\nEnemies are advancing...\nEleminate all of them",
	"                      7\n\nEnemies are advancing...\nEleminate all of them",
	"                      8\n\nEnemies are advancing...\nEleminate all of them",
	"                      9\n\nEnemies are advancing...\nEleminate all of them",
	"                      10\n\nEnemies are advancing...\nEleminate all of them",
	"                      1\n\nEnemies are advancing...\nEleminate all of them",
	"                      2\n\nEnemies are advancing...\nEleminate all of them",
	"                      3\n\nEnemies are advancing...\nEleminate all of them",
	"                      4\n\nEnemies are advancing...\nEleminate all of them",
	"                      5\n\nEnemies are advancing...\nEleminate all of them",
	"                      6\n\nEnemies are advancing...\nEleminate all of them",
	"                      7\n\nEnemies are advancing...\nEleminate all of them",
	"                      8\n\nEnemies are advancing...\nEleminate all of them",
	"                      9\n\nEnemies are advancing...\nEleminate all of them",
	"                      10\n\nEnemies are advancing...\nEleminate all of them",
	"                      1\n\nEnemies are advancing...\nEleminate all of them",
	"                      2\n\nEnemies are advancing...\nEleminate all of them",
	"                      3\n\nEnemies are advancing...\nEleminate all of them",
	"                      4\n\nEnemies are advancing...\nEleminate all of them",
	"                      5\n\nEnemies are advancing...\nEleminate all of them",
	"                      6\n\nEnemies are advancing...\nEleminate all of them",
	"                      7\n\nEnemies are advancing...\nEleminate all of them",
	"                      8\n\nEnemies are advancing...\nEleminate all of them",
	"                      9\n\nEnemies are advancing...\nEleminate all of them",
	"                      10\n\nEnemies are advancing...\nEleminate all of them"
	};
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	
	void OnGUI(){
		
		// Screen.width is converted to float, so for example a 1920x1200 screen gives rx = ry =
		// 1.5, and a Rect at x 100 is drawn at x 150.
		float rx = Screen.width / native_width;
    	float ry = Screen.height / native_height;
    	GUI.matrix = Matrix4x4.TRS (new Vector3(0, 0, 0), Quaternion.identity, new Vector3 (rx, ry, 1)); 
		GUI.DrawTexture(statement_bgR, statement_bg);
		// The briefing text uses the skin's second custom style.
		GUI.Label(start_briefing_labelR, mission_statements[level_no], skin.customStyles[1]);
		
		// The || stops at the first true test, so the start button is not drawn in a frame that
		// has a touch or a mouse release. When touches are present, the game starts only after one
		// of them ends, so a finger still resting on the screen waits.
		if(Input.touchCount > 0 || Input.GetMouseButtonUp(0) || GUI.Button(touch_to_startR, "", touch_to_start)) {

			if(Input.touchCount > 0) {
				foreach (Touch touch in Input.touches) {
					// Handle finger movements based on touch phase.
					switch (touch.phase) {
					  
					  // If several touches end in the same frame, start_the_game runs once for
					  // each of them. Each extra call only repeats the same assignments.
					  case TouchPhase.Ended:
						start_the_game();
						   break;
					}
				}
			}        
			else {
				start_the_game();
			}
		}

	
	}
	
	
	void start_the_game() {
			// Undoes the pause set in OnEnable. Disabling the component stops OnGUI, which removes
			// the briefing.
			Time.timeScale = 1;
				this.enabled = false;
				gui_script.Mode = 0;
	}
}
