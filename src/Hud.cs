/*
 * Draws the in-game HUD while Main_flow.game_state is 1: pause, medipack and bomb buttons, bullet
 * icons, health and armor bars, and a HEAD SHOT label that grows and then shrinks. Item counts are
 * kept in PlayerPrefs, so the buttons write there and LateUpdate reads the bomb count back each
 * frame. LateUpdate starts the headshot popup when the Achivements counter rises; OnGUI then
 * animates it and fires any pending bomb after drawing.
 */
using UnityEngine;

[System.Serializable()]
public class Hud : MonoBehaviour {
	/// <summary>
	/// Design resolution, set in Start; MainMenu.AutoResize scales GUI.matrix so that every Rect
	/// below is in these units.
	/// </summary>
	float Swidth;
	float Sheight;
	public float pos_x;
	public float pos_y;
	public Texture bullets; 
	public Texture medipack;
	public Texture pause_tx;
	public int bullets_left;
	public Texture[] health_bar;
	public Texture[] armor_bar;
	public Texture[] guns;
	public int DamageTaken;
	public GUISkin gui_skin;
	public int cocktail_bombs_qty;
	public Texture cocktail_bomb_tx;
	/// <summary>
	/// Set by the bomb button and cleared by Cocktail_Explossion later in the same OnGUI call.
	/// </summary>
	public bool cocktail_explossion;
	Achivements objectives;
	bool headshot_enable;

	public bool temp_test;
	float headshot_font_size;
	float headshot_max_size;
	public float rotateion;

	int last_headshot_count;



	void Start () {
		Swidth=1280;
		Sheight=800;
		cocktail_explossion=false;
		cocktail_bombs_qty=PlayerPrefs.GetInt("CocktailBomb",1);
		last_headshot_count=0;
		// LateUpdate reads this every frame, so the scene needs an active Objectives object that
		// carries Achivements.
		objectives=(Achivements)GameObject.Find("Objectives").GetComponent(typeof(Achivements));


	}

	void LateUpdate () 
	{
		// A rise in the headshot count restarts the popup at size 10, growing toward 38.
		if(last_headshot_count<objectives.local_headshots) {
			last_headshot_count=objectives.local_headshots;
			headshot_enable=true;
			headshot_max_size=38;
			headshot_font_size=10; 

		}
		cocktail_bombs_qty=PlayerPrefs.GetInt("CocktailBomb",1);
		// Eases toward headshot_max_size: at a deltaTime of 0.016 the factor is 0.064, so 10
		// becomes 10+28*0.064≈11.8.
		headshot_font_size=Mathf.Lerp(headshot_font_size,headshot_max_size,Time.deltaTime*4);

	}

	void  OnGUI ()
	{	if (Main_flow.game_state!=1)return;

		GUI.BeginGroup (new Rect (0, 0, Swidth,Sheight));
		MainMenu.AutoResize((int)Swidth,(int) Sheight);

		int i;

		// Pausing assumes the HUD's parent carries Main_flow.
		if(GUI.Button(new Rect(Swidth-80,5,pause_tx.width,pause_tx.height),"",gui_skin.customStyles[29]))
		{
			((Main_flow)transform.parent.gameObject.GetComponent(typeof(Main_flow))).game_pause=true;
			((Sounds)GameObject.Find("Sounds").GetComponent(typeof(Sounds))).Button_Sound();
		}

		////////////////////////////////// GUI medifock and armor
		
		GUI.BeginGroup (new Rect (0, 80, medipack.width ,medipack.height));

		// A click uses a pack only when at least one is stored and health_player is below 100;
		// with none stored it queues a warning, and with full health nothing happens.
		if(GUI.Button(new Rect(0,0,medipack.width , medipack.height), PlayerPrefs.GetInt("Medipack",1).ToString(), gui_skin.customStyles[19]))
		if(PlayerPrefs.GetInt("Medipack",1)>0)
			{if( PlayerPrefs.GetInt("health_player",100)<100)
			{
				PlayerPrefs.SetInt("Medipack",PlayerPrefs.GetInt("Medipack",1)-1);
				PlayerPrefs.SetInt("health_player",100);
				PlayerPrefs.SetInt("MedipackUsed",PlayerPrefs.GetInt("MedipackUsed",0)+1);
				((Sounds)GameObject.Find("Sounds").GetComponent(typeof(Sounds))).Button_Sound();
				((Achivements)GameObject.Find("Objectives").GetComponent(typeof(Achivements))).Message_Queue("Health full","NOTE");
			}
			}else ((Achivements)GameObject.Find("Objectives").GetComponent(typeof(Achivements))).Message_Queue("No Medipack","WARNING");
		GUI.EndGroup();

		GUI.BeginGroup (new Rect (0,90+cocktail_bomb_tx.height,  cocktail_bomb_tx.width ,cocktail_bomb_tx.height ));

		// The flag check stops a second bomb being spent before the pending one fires.
		if(GUI.Button (new Rect (0,0,  cocktail_bomb_tx.width ,cocktail_bomb_tx.height ),cocktail_bombs_qty.ToString(),gui_skin.customStyles[31]))
			if(cocktail_bombs_qty>0) if(!cocktail_explossion){
			PlayerPrefs.SetInt("CocktailBomb",PlayerPrefs.GetInt("CocktailBomb",1)-1);
			PlayerPrefs.SetInt("CocktailBombUsed",PlayerPrefs.GetInt("CocktailBombUsed",0)+1);
			
			cocktail_explossion=true;	 
			cocktail_bombs_qty--;
			((Sounds)GameObject.Find("Sounds").GetComponent(typeof(Sounds))).Button_Sound();
			
			
		}
		GUI.EndGroup();


		//////////////////////////////// PLAYER BULLETS///////////////
		
		for (i=0;i<bullets_left;i++)
			GUI.DrawTexture(new Rect(1247.6f-(bullets.width/1.5f*i),772.3f, bullets.width, bullets.height), bullets);	
		//////////////////////PLAYER HEALTH///////////
		int counter= (-DamageTaken+PlayerPrefs.GetInt("health_player",100) ) / 20;
		int hp=0;
		int ht=0;

		// Each 20 points of health minus DamageTaken is one step; the first 5 steps pick the
		// health frame and the rest pick the armor frame: 100→5/0, 70→3/0, 160→5/3.
		if(counter<=5){hp=counter;ht=0;}
		else
		{
			ht=counter-5;
			hp=5;
		}

		// Integer division truncates toward zero, so only values of -20 or below reach this branch
		// (for example, -25/20 is -1).
		if(counter<0){hp=0;ht=0;}




		GUI.DrawTexture(new Rect(0, 0, health_bar[0].width, health_bar[0].height),health_bar[hp]);
		GUI.DrawTexture(new Rect(74, 61, armor_bar[0].width, armor_bar[0].height),armor_bar[ht]);
		

		GUI.EndGroup();

		if(cocktail_explossion)Cocktail_Explossion();


		if(headshot_enable)
		{
			MainMenu.AutoResize((int) Swidth,(int) Sheight);
			HeadShot_PopUp();
		}

	}


	public virtual void  HeadShot_PopUp (){

		MainMenu.AutoResize((int) Swidth,(int) Sheight);


		GUI.BeginGroup (new Rect (100, 100, 500,500));
		// GUIStyle is a reference type, so this changes the font size for every user of that skin
		// style.
		gui_skin.customStyles[25].fontSize=(int)headshot_font_size;
		GUI.Label(new Rect(50,50, 50, 50), "HEAD\nSHOT",gui_skin.customStyles[25]);
		GUI.EndGroup ();

		headshot_font_size-=0.1f;

		if(headshot_font_size<10)headshot_enable=false;

		// Past 33 the target flips to 5, so the lerp and the 0.1 cut per call shrink the label
		// until it drops below 10 and is hidden.
		if(headshot_font_size>33){
			headshot_font_size=35;
			headshot_max_size=5;
		}




		
	}

	/// <summary>
	/// Every object tagged "zombie" must carry a zombie_ai_l3 component; without one, the cast result
	/// is null and the call throws.
	/// </summary>
	public virtual void  Cocktail_Explossion (){
		
		// Only active tagged objects are returned, so inactive zombies are unaffected.
		GameObject[] items = GameObject.FindGameObjectsWithTag("zombie"); 
		
		foreach (GameObject  item in items)
		{
			((zombie_ai_l3)item.GetComponent(typeof(zombie_ai_l3))).Explossion_Grenade();
			
			
		}
		cocktail_explossion=false;
		
		
	}
}
