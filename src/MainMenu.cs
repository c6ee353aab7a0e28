/*
 * Runs the title screen as two IMGUI screens chosen by screen_gui: 1 shows the menu and 2 the
 * About page. OnGUI first rescales GUI.matrix from the 1280x800 design size and then draws the
 * current screen. Each button plays the attached AudioSource and then starts scene 1, enables the
 * leaderboard object or switches screens. AutoResize is static and is also called by Hud.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable()]
public class MainMenu : MonoBehaviour {
	
	public float Swidth;
	public float Sheight;
	public Texture bg;
	public Texture bg_aboutus;
	
	public Texture play_button;
	public Texture Leader_board;
	public Texture title_;
	
	public Texture back_btn;
	public Texture about_us;
	
	
	public GUISkin guiSkin;
	private float button_bubble; 
	public float bubble_max;
	public float bubble_min;
	
	public float animatin_speed;
	private bool increment;
	private bool decrement;	
	private  bool anim_start;
	public float pos_x;
	public float pos_y;
	private int screen_gui;
	public GameObject showleaderboard;
	
	void  Start (){
		Swidth=1280;
		Sheight=800;
		increment=true;
		screen_gui=1;
	
	}
	
	void  LateUpdate (){
		// Escape quits from the main menu; on the About screen its own Escape check in OnGUI goes
		// back.
		if (Input.GetKeyDown(KeyCode.Escape) && screen_gui==1) Application.Quit();
	}
	
	/// <summary>
	/// Ping-pongs button_bubble between bubble_min and bubble_max at animatin_speed per second; the
	/// increment flag lowers the value and decrement raises it.
	/// </summary>
	public virtual void  Start_bubble (){
		if (button_bubble>bubble_max){decrement=false;increment=true;}
		if (button_bubble<bubble_min){decrement=true;increment=false;}
		if (increment) button_bubble-=Time.deltaTime*animatin_speed;
		if (decrement) button_bubble+=Time.deltaTime*animatin_speed;
	}
	
	void  OnGUI (){

		AutoResize((int)Swidth, (int)Sheight);
		if(screen_gui==1)Main_Menu();
		if(screen_gui==2)About_Us();
	}
	
	public virtual void  Main_Menu (){
		GUI.DrawTexture(new Rect(0, 0, Swidth, Sheight),bg);
		GUI.BeginGroup (new Rect (0, 0, Swidth, Sheight));
		GUI.DrawTexture(new Rect(Swidth/2-title_.width/2+150, 20, title_.width, title_.height),title_);
		//START
		if(GUI.Button(new Rect(60, 450 , play_button.width, play_button.height),"",guiSkin.customStyles[1]))
		{
			audio.Play();
			// Loads the scene at build index 1.
			Application.LoadLevel (1);
		}
		if(GUI.Button(new Rect(20, 550 , Leader_board.width, Leader_board.height),"",guiSkin.customStyles[26]))
		{
			audio.Play();
			showLeaderBoardUI();
		}
		if(GUI.Button(new Rect(-60, 650 ,about_us.width, about_us.height),"",guiSkin.customStyles[3]))
		{
			audio.Play();
			screen_gui=2;
		}
		
		GUI.EndGroup ();
	}
	
	public virtual void  About_Us (){
		if (Input.GetKeyDown(KeyCode.Escape)) screen_gui=1;
		GUI.DrawTexture(new Rect(0, 0, Swidth, Sheight),bg);
		GUI.DrawTexture(new Rect(Swidth/2-about_us.width/2, 50, about_us.width, about_us.height),about_us);

		GUI.DrawTexture(new Rect(400, 190, bg_aboutus.width, bg_aboutus.height),bg_aboutus);
		GUI.BeginGroup (new Rect (0, 0, Swidth, Sheight));

		// At 1280x800 this places the button at x = 201 - width/2 and y ≈ 343.7 - height/2.
		if(GUI.Button(new Rect(Swidth/4-back_btn.width/2-119, Sheight-Sheight/1.5f-back_btn.height/2+77 , back_btn.width, back_btn.height),"",guiSkin.customStyles[4]))
		{
			audio.Play();
			screen_gui=1;
		}

		GUI.EndGroup ();
	}

    private void showLeaderBoardUI() { showleaderboard.SetActive(true); }

	/// <summary>
	/// Scales GUI.matrix by real screen size over design size: a 1920x1080 screen with 1280x800
	/// gives 1.5 by 1.35, so a design Rect is stretched non-uniformly to fill the screen;
	/// parseFloat keeps the division in floating point.
	/// </summary>
	public static  void  AutoResize ( int  screenWidth ,  int  screenHeight  ){
		Vector2 screenSize = new Vector2(Screen.width / UnityBuiltins.parseFloat(screenWidth), Screen.height / UnityBuiltins.parseFloat(screenHeight));
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(screenSize.x, screenSize.y, 1));
	}
}
