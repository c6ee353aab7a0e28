/*
 * Tracks three objectives for the loaded scene, shows them as sliding on-screen notices and drives
 * the end-of-level sequence. Start reads the scene name to set a survival timer and to snapshot
 * PlayerPrefs counters as baselines. While Main_flow.game_state is 1, Update dispatches through
 * Objectives_Check to one level method, which latches mission_cleared flags and marks
 * main_flow_script.local_missions. OnGUI queues one notice per newly latched flag and draws,
 * slides and retires the queued notices. Once all three flags hold, mission_clear steps from 1
 * through 2 to 3, and OnGUI sets game_state to 3.
 */
using UnityEngine;
using System.Collections;

[System.Serializable] 
public class Achivements : MonoBehaviour {

public bool[] message_temp;


//Objectives Called during out
public int local_score;
/// <summary>
/// The objective checks only read these counters; apart from local_score being reset in Start, this
/// class never writes them.
/// </summary>
public int local_headshots;
public int local_zombies_killed;
public float local_time;
/// <summary>
/// Phase of the level end: 0 while objectives are open, 1 once all three are latched and the player
/// must kill the remaining zombies, 2 when no object tagged "zombie" is left and LEVEL CLEAR shows,
/// 3 when done.
/// </summary>
public int mission_clear;
//Objectives Called during out

//HUD 
string Level_name;
public GUISkin gui_skin;

float count_time;
/// <summary>
/// Starts at -500 so the "Kill all the zombies" banner lerps down from above the screen to y=100.
/// </summary>
float smooth_move=-500;

/// <summary>
/// Swidth and Sheight hold the 1280x800 reference size passed to the GUI resize calls.
/// </summary>
float Swidth;
float Sheight;

/// <summary>
/// Spawner object; level methods switch it off when all objectives are done, and LateUpdate toggles
/// it with game_state.
/// </summary>
GameObject zombie_initialize;

/// <summary>
/// Seconds spent in the LEVEL CLEAR branch of OnGUI; once it passes 2, the level ends.
/// </summary>
float count_level_complete;

Main_flow main_flow_script;
/// <summary>
/// Countdown in seconds, set per level in Start; levels not listed there keep it at 0 from the
/// first frame.
/// </summary>
float survival_time;

/// <summary>
/// Can be set from outside; Update consumes it once, clearing it and forcing game_state to 3.
/// </summary>
public bool mission_comp=false;

int bottles_shooted;
/// <summary>
/// Baselines read in Start from the stored lifetime counters, so the checks can count only what
/// happens during this level.
/// </summary>
int zombies_killed_by_gun;
int medipack_used;
//HUD




//Mission Popups

bool[] mission_cleared= new bool[3];




/// <summary>
/// Once-only guards for queued notices: indexes 0 to 2 for the three objectives, 3 for the health
/// warning.
/// </summary>
bool[] message_popup = new bool[10];
/// <summary>
/// Found by name in Start for level_3 only; its objective clears when this reference compares equal
/// to null.
/// </summary>
GameObject mutant;

//Mission Popups

//Message Queue
 
public int pos_x=0;
/// <summary>
/// pos_x and pos_y shift every queued notice when drawn.
/// </summary>
public int pos_y=0;

/// <summary>
/// impact_font draws the subject line, angry_font the message body.
/// </summary>
public Font angry_font;
public Font impact_font;

/// <summary>
/// Current draw position of each queue slot; x lerps toward 33 when showing and -500 when leaving,
/// y toward i*50.
/// </summary>
Vector2[] mission_popup=new Vector2[10];

int mission_popup_state=0;

float mission_time_count=0;

    
/// <summary>
/// Parallel arrays: slot i of each describes one notice, and a null message marks a free slot.
/// </summary>
string[] message_queue = new string[10];
string[] subject_queue =new string[10];

/// <summary>
/// Seconds of display left per slot; it starts at 10 and goes below zero while the notice slides
/// out.
/// </summary>
float[] message_time=new float[10];


	// Use this for initialization
public void Start () {
// The scene name selects both the settings here and the level method in Objectives_Check.
Level_name=Application.loadedLevelName;
if(Level_name=="level_3")
{
survival_time=60;
bottles_shooted=PlayerPrefs.GetInt("Total_bottles_shoot",0);
mutant=GameObject.Find("mutant");
}
else if(Level_name=="level_5")
{survival_time=120;
// Example: if "killedbyDeagle" holds 45 at level start, Level_6's weapon objective needs it to
// reach 65, that is 20 kills this level.
zombies_killed_by_gun=PlayerPrefs.GetInt("killedbyDeagle",0);}
else if(Level_name=="level_6")
{survival_time=120;
zombies_killed_by_gun=PlayerPrefs.GetInt("killedbyDeagle",0);}
else if(Level_name=="level_7")
{survival_time=120;
zombies_killed_by_gun=PlayerPrefs.GetInt("killedbySMG",0);}
else if(Level_name=="level_8")
zombies_killed_by_gun=PlayerPrefs.GetInt("killedbyKnife",0);
else if(Level_name=="level_9")
survival_time=5*60;
else if(Level_name=="level_10")
medipack_used=PlayerPrefs.GetInt("MedipackUsed",0);
else if(Level_name=="level_11")
zombies_killed_by_gun=PlayerPrefs.GetInt("killedbySGUN",0);
else if(Level_name=="level_12")
{survival_time=5*60;
zombies_killed_by_gun=PlayerPrefs.GetInt("killedbyKnife",0);}
else if(Level_name=="level_13")
{survival_time=7*60;
medipack_used=PlayerPrefs.GetInt("MedipackUsed",0);}
else if(Level_name=="level_15")
zombies_killed_by_gun=PlayerPrefs.GetInt("killedbySniper",0);
else if(Level_name=="level_17")
{zombies_killed_by_gun=PlayerPrefs.GetInt("killedbyKnife",0);
medipack_used=PlayerPrefs.GetInt("MedipackUsed",0);}
else if(Level_name=="level_18")
zombies_killed_by_gun=PlayerPrefs.GetInt("killedbyRPG",0);

else if(Level_name=="level_19")
survival_time=2*60;
else if(Level_name=="level_20")
survival_time=5*60;

// Fixed reference resolution, not the real screen size.
Swidth=1280;
Sheight=800;
zombie_initialize=GameObject.Find("zombies_initialze");



// Recreating these resets the queue and every objective flag, so Start must run before any notice
// is queued.
mission_cleared = new bool[3];
message_popup =new bool[10];
message_queue =new string[10];
subject_queue =new string[10];
message_time =new float[10];
mission_popup =new Vector2[10];

local_score=0;

 // Later code uses main_flow_script without a null check, so a "Main_flow" object carrying
 // Main_flow must exist in the scene.
 main_flow_script=(Main_flow)GameObject.Find("Main_flow").GetComponent(typeof(Main_flow));
}


/// <summary>
/// Runs every frame: applies a pending mission_comp, checks objectives only in state 1, advances
/// mission_clear and ticks the survival timer.
/// </summary>
public void Update()
{
int game_state = Main_flow.game_state;
   
  if(mission_comp)  
  {
  mission_comp=false;
	 Main_flow.game_state=3;
     // Refreshes the local copy so the state-1 check below already sees the switch to 3 in this
     // frame.
     game_state=Main_flow.game_state;
  }
	if(game_state==1)
    Objectives_Check();

// Phase 1 polls for surviving zombies; Zombies_Left itself moves the phase to 2, so its result is
// unused here.
if(mission_clear==1)
  {
   if (Zombies_Left()) {

   }
   
  }

// This 2-second timer runs alongside count_level_complete in OnGUI; whichever reaches 2 first
// moves mission_clear to 3, and only the OnGUI path also sets game_state to 3 and stores the
// flags.
if(mission_clear==2)
 {
 count_time+=Time.deltaTime;
  
    if(count_time>2)
	 {
	 	mission_clear=3;
	 }

 }



    // Clamps to exactly 0 one frame after going negative, e.g. 0.01 minus 0.016 gives -0.006, then
    // 0; the survival_time==0 checks rely on that.
    if(survival_time>0)
    survival_time-=Time.deltaTime;
    else
    survival_time=0;
    
 


}
  
  /// <summary>
  /// Called from OnGUI each frame; turns newly latched objective flags and low health into queued
  /// notices, each at most once per level.
  /// </summary>
  public void  Missions_Popup ()
 {
    // Objective texts are keyed by build index; with Application.loadedLevel 2, x is 3, so the
    // three notices use descriptions 1, 2 and 3, the local_missions indexes Level_1_Missions sets.
    int x=(Application.loadedLevel-1)*3;

     if(mission_cleared[0]&&!message_popup [0])
     {
     for(int i=0;i<message_queue.Length-1;i++)

        {

        // A notice takes the first free slot. Slots are filled front to back, so the queue stays
        // contiguous; the last one stays empty, as in Message_Queue, to end Mission_Remove's shift.
        if(message_queue[i]==null)
          { 
          // Flag 0 maps to x-2, flag 1 to x-1 and flag 2 to x, matching the 3N-2, 3N-1, 3N indexes
          // level N writes.
          message_queue[i]=main_flow_script.Missions_Discription(x-2);
            subject_queue[i]="OBJECTIVE COMPLETED";

            message_time[i]=10;
             
      
               // Starting far below the screen makes Mission_slide lerp the notice upward into its
               // slot.
               mission_popup[i].y=2500;
              (GameObject.Find("Sounds").GetComponent<Sounds>()).Message_Sound();
            break;
                 
          }


        }
       
        // The guard is set even if every slot was taken, so a notice that found no room is never
        // retried.
        message_popup[0]=true;
             
     }
     
     if(mission_cleared[1]&&!message_popup [1])
     {
     for(int i=0;i<message_queue.Length-1;i++)

        {

        if(message_queue[i]==null)
          { 
           message_queue[i]=main_flow_script.Missions_Discription(x-1);
            subject_queue[i]="OBJECTIVE COMPLETED";

            message_time[i]=10;
             
      
              mission_popup[i].y=2500;

              (GameObject.Find("Sounds").GetComponent<Sounds>()).Message_Sound();
            break;
                 
          }


        }
        message_popup[1]=true;
             
     }
       if(mission_cleared[2]&&!message_popup [2])
     {
     for(int i=0;i<message_queue.Length-1;i++)

        {

        if(message_queue[i]==null)
          { 
              message_queue[i]=main_flow_script.Missions_Discription(x);
            subject_queue[i]="OBJECTIVE COMPLETED";

            message_time[i]=10;

          mission_popup[i].y=2500;

              (GameObject.Find("Sounds").GetComponent<Sounds>()).Message_Sound();
            break;
                 
          }


        }
        message_popup[2]=true;
             
     }
     

       // Reads the stored player health, defaulting to 100, and warns once when it is 40 or below.
       if(PlayerPrefs.GetInt("health_player",100)<=40&&!message_popup [3])
        {
            for(int i=0;i<message_queue.Length-1;i++)

        {

        if(message_queue[i]==null)
          { 
              message_queue[i]="YOU ARE INFECTED USE MEDIPACK";
            subject_queue[i]="WARNING";

            message_time[i]=10;
             
      
              mission_popup[i].y=2500;

              (GameObject.Find("Sounds").GetComponent<Sounds>()).Message_Sound();
            break;
                 
          }


        }
             message_popup[3]=true;
        }

 }


 
  /// <summary>
  /// Public entry for queuing any notice; same slot rules as Missions_Popup, and if the first nine
  /// slots are full the message and its sound are dropped.
  /// </summary>
  public void  Message_Queue (string message, string subject)
  {
   for(int i=0;i<message_queue.Length-1;i++)

        {

           if(message_queue[i]==null)
          { 
              message_queue[i]=message;
            subject_queue[i]=subject;

            message_time[i]=10;
             
              (GameObject.Find("Sounds").GetComponent<Sounds>()).Message_Sound();
                  mission_popup[i].y=2500;
            break;
                 
          }


        }

  }


/// <summary>
/// Eases each queued notice toward its target; called on every OnGUI event, so it may step several
/// times per frame.
/// </summary>
public void  Mission_slide ()
{
     for(int i=0;i<message_queue.Length;i++)
       
     { if(message_queue[i]!=null)
     {

    
       // A notice stays in place while its time is 0 or more, then eases left off-screen.
       if(message_time[i]>=0)
       {

       
       // Each call closes 10 percent of the remaining gap, so movement slows as it nears the
       // target.
       mission_popup[i].x=Mathf.Lerp(mission_popup[i].x,33,0.1f);
       // Target y is i*50, so after a removal shifts slots down, each remaining notice eases up
       // one row.
       mission_popup[i].y=Mathf.Lerp(mission_popup[i].y,i*50,0.1f);
       }

       else
       mission_popup[i].x=Mathf.Lerp(mission_popup[i].x,-500,0.1f);
        
        }

     }
 }




  /// <summary>
  /// Retires only the front notice, once its time reaches -1, which gives it about one second to
  /// slide out after its 10 seconds on screen.
  /// </summary>
  public void  Mission_Remove()
  {
  if(message_time[0]<=-1)
  { 
  // Shifts every used slot down by one; the first null slot ends the shift, which depends on the
  // last slot always staying empty.
  for(int i=0;i<message_queue.Length;i++)
        {
         if(message_queue[i]!=null)
        {
         message_queue[i]=message_queue[i+1];
         subject_queue[i]=subject_queue[i+1];
         message_time[i]=message_time[i+1];
         mission_popup[i].x=mission_popup[i+1].x;
         mission_popup[i].y=mission_popup[i+1].y;
	 

        }
       else
        {
         // Clears the slot past the shifted block and parks it off-screen, so a notice later
         // written there slides in from the left.
         message_queue[i]=null;
         subject_queue[i]=null;
         message_time[i]=0;
         mission_popup[i].x=-500;

        break;
         }
       
        }

 }


   }

  /// <summary>
  /// Draws every queued notice from the front until the first empty slot, then advances the slide
  /// and removal.
  /// </summary>
  public void  Message_Popup()
    {
        int i ;
         for(i=0;i<message_queue.Length;i++)
            {

               // Stops at the first free slot; Mission_Remove keeps the used slots contiguous from
               // index 0.
               if(message_queue[i]==null)  break;

        MainMenu.AutoResize((int)Swidth,(int)Sheight);
     
        // customStyles[30] is shared skin data, so these font and colour changes persist after
        // this call and carry into later draws.
        gui_skin.customStyles[30].fontSize=23;
        gui_skin.customStyles[30].font=impact_font;
            if(subject_queue[i]=="WARNING")
            gui_skin.customStyles[30].normal.textColor =Color.red;
            else
            gui_skin.customStyles[30].normal.textColor =Color.yellow;
         // The subject is drawn 20 units above the message body, both offset 300 down from the
         // slot position.
         GUI.Label(new Rect(pos_x+mission_popup[i].x,pos_y+mission_popup[i].y+300-20,200,500),subject_queue[i],gui_skin.customStyles[30]);
        gui_skin.customStyles[30].normal.textColor =Color.white;
        gui_skin.customStyles[30].font=angry_font;

          GUI.Label(new Rect(pos_x+mission_popup[i].x,pos_y+mission_popup[i].y+300,200,500),message_queue[i],gui_skin.customStyles[30]);
     // The lifetime is counted down here, during drawing, so it only runs down while game_state is
     // 1; once a frame, on the repaint event.
     if(Event.current.type==EventType.Repaint)
     message_time[i]-=Time.deltaTime;

            }

        // Slide and removal run only here, so they pause whenever OnGUI skips drawing because
        // game_state is not 1.
        Mission_slide();
        Mission_Remove();

    }

/// <summary>
/// Selects the level method by scene name; a scene not in this chain checks no objectives.
/// </summary>
public void  Objectives_Check ()
{     


if(Level_name=="level_1")
Level_1_Missions();

else if(Level_name=="level_2")
Level_2_Missions();

else if(Level_name=="level_3")
Level_3_Missions();

else if(Level_name=="level_4")
Level_4_Missions();

else if(Level_name=="level_5")
Level_5_Missions();

else if(Level_name=="level_6")
Level_6_Missions();

else if(Level_name=="level_7")
Level_7_Missions();

else if(Level_name=="level_8")
Level_8_Missions();

else if(Level_name=="level_9")
Level_9_Missions();

else if(Level_name=="level_10")
Level_10_Missions();

else if(Level_name=="level_11")
Level_11_Missions();

else if(Level_name=="level_12")
Level_12_Missions();

else if(Level_name=="level_13")
Level_13_Missions();

else if(Level_name=="level_14")
Level_14_Missions();

else if(Level_name=="level_15")
Level_15_Missions();

else if(Level_name=="level_16")
Level_16_Missions();

else if(Level_name=="level_17")
Level_17_Missions();

else if(Level_name=="level_18")
Level_18_Missions();

else if(Level_name=="level_19")
Level_19_Missions();

else if(Level_name=="level_20")
Level_20_Missions();






}

    /// <summary>
    /// Every level method follows the same pattern: objectives latch true and are never cleared
    /// here, and the all-three check reads flags from earlier frames, so the spawner stops one
    /// frame after the last objective latches.
    /// </summary>
    public void Level_20_Missions()
    {

        if(mission_cleared[0]&&mission_cleared[1]&&mission_cleared[2])
        {
          // Switching the spawner off keeps the kill-the-remaining-zombies phase finite;
          // LateUpdate will not switch it back on.
          zombie_initialize.SetActive(false);
          if(mission_clear!=1)
          mission_clear=1;

        }
        

         // Needs the timer to run out with no headshots; one headshot keeps this objective from
         // ever clearing in this level.
         if(local_headshots==0&&survival_time<=0) 
     {
       
       main_flow_script.local_missions[60]=1;
       mission_cleared[2]=true;
     }


     if(local_score>=50000)
       {
       
       main_flow_script.local_missions[59]=1;
       mission_cleared[1]=true;
       }


     if(local_zombies_killed>=500) 
     {
       
       main_flow_script.local_missions[58]=1;
       mission_cleared[0]=true;
     }

    }

        public void Level_19_Missions()
    {

        if(mission_cleared[0]&&mission_cleared[1]&&mission_cleared[2])
        {
          zombie_initialize.SetActive(false);
          if(mission_clear!=1)
          mission_clear=1;

        }
        

         if(local_headshots==0&&survival_time<=0) 
     {
       
       main_flow_script.local_missions[57]=1;
       mission_cleared[2]=true;
     }


     if(local_score>=35000)
       {
       
       main_flow_script.local_missions[56]=1;
       mission_cleared[1]=true;
       }


     if(local_zombies_killed>=100) 
     {
       
       main_flow_script.local_missions[55]=1;
       mission_cleared[0]=true;
     }

    }

        public void Level_18_Missions()
    {
        if(mission_cleared[0]&&mission_cleared[1]&&mission_cleared[2])
        {
          zombie_initialize.SetActive(false);
          if(mission_clear!=1)
          mission_clear=1;

        }
        

         if(local_headshots>=5) 
     {
       
       main_flow_script.local_missions[54]=1;
       mission_cleared[2]=true;
     }


     if(local_score>=10000)
       {
       
       main_flow_script.local_missions[53]=1;
       mission_cleared[1]=true;
       }


     // Counts only RPG kills made since Start: the stored counter must exceed its level-start
     // value by 30.
     if(PlayerPrefs.GetInt("killedbyRPG",0)>=(zombies_killed_by_gun+30)) 
     {
       
       main_flow_script.local_missions[52]=1;
       mission_cleared[0]=true;
     }

    }

        public void Level_17_Missions()
    {
        if(mission_cleared[0]&&mission_cleared[1]&&mission_cleared[2])
        {
          zombie_initialize.SetActive(false);
          if(mission_clear!=1)
          mission_clear=1;

        }
        

         // Equal values mean no medipack was used since Start; this third objective also waits for
         // the other two, so it checks a no-medipack run once those are done.
         if(medipack_used==PlayerPrefs.GetInt("MedipackUsed",0)   && mission_cleared[0]==true && mission_cleared[1]==true) 
     {
       
       main_flow_script.local_missions[51]=1;
       mission_cleared[2]=true;
     }


     if(local_score>=25000)
       {
       
       main_flow_script.local_missions[50]=1;
       mission_cleared[1]=true;
       }


     if(PlayerPrefs.GetInt("killedbyKnife",0)>=(zombies_killed_by_gun+20)) 
     {
       
       main_flow_script.local_missions[49]=1;
       mission_cleared[0]=true;
     }

    }

        public void Level_16_Missions()
    {
        if(mission_cleared[0]&&mission_cleared[1]&&mission_cleared[2])
        {
          zombie_initialize.SetActive(false);
          if(mission_clear!=1)
          mission_clear=1;

        }
        

        // Objective 2 latches in the first frame where objectives 0 and 1 both hold with no
        // headshots so far.
        if(local_headshots==0&&mission_cleared[0]==true && mission_cleared[1]==true) 
     {
       
       main_flow_script.local_missions[48]=1;
       mission_cleared[2]=true;
     }


     if(local_score>=22000)
       {
       
       main_flow_script.local_missions[47]=1;
       mission_cleared[1]=true;
       }


     // This reads the cocktail bomb's use counter, "CocktailBombUsed", which the Hud writes.
     if(PlayerPrefs.GetInt("CocktailBombUsed",0)>=1) 
     {
       
       main_flow_script.local_missions[46]=1;
       mission_cleared[0]=true;
     }

    }

        public void Level_15_Missions()
    {
        if(mission_cleared[0]&&mission_cleared[1]&&mission_cleared[2])
        {
          zombie_initialize.SetActive(false);
          if(mission_clear!=1)
          mission_clear=1;

        }
        

         if(local_headshots>=30) 
     {
       
       main_flow_script.local_missions[45]=1;
       mission_cleared[2]=true;
     }


     if(local_score>=20000)
       {
       
       main_flow_script.local_missions[44]=1;
       mission_cleared[1]=true;
       }


     // Needs 100 sniper kills beyond the level-start count.
     if(PlayerPrefs.GetInt("killedbySniper",0)>=(zombies_killed_by_gun+100)) 
     {
       
       main_flow_script.local_missions[43]=1;
       mission_cleared[0]=true;
     }

    }
    
        public void Level_14_Missions()
    {
        if(mission_cleared[0]&&mission_cleared[1]&&mission_cleared[2])
        {
          zombie_initialize.SetActive(false);
          if(mission_clear!=1)
          mission_clear=1;

        }
        

        if(local_headshots==0&&mission_cleared[0]==true && mission_cleared[1]==true) 
     {
       
       main_flow_script.local_missions[42]=1;
       mission_cleared[2]=true;
     }


     if(local_score>=18000)
       {
       
       main_flow_script.local_missions[41]=1;
       mission_cleared[1]=true;
       }


     if(local_zombies_killed>=250) 
     {
       
       main_flow_script.local_missions[40]=1;
       mission_cleared[0]=true;
     }

    }

        public void Level_13_Missions()
    {
        if(mission_cleared[0]&&mission_cleared[1]&&mission_cleared[2])
        {
          zombie_initialize.SetActive(false);
          if(mission_clear!=1)
          mission_clear=1;

        }
        

         if(medipack_used==PlayerPrefs.GetInt("MedipackUsed",0)   && mission_cleared[0]==true && mission_cleared[1]==true) 
     {
       
       main_flow_script.local_missions[39]=1;
       mission_cleared[2]=true;
     }


     if(local_score>=15000)
       {
       
       main_flow_script.local_missions[38]=1;
       mission_cleared[1]=true;
       }


     // Equality with 0 works because Update clamps the timer to exactly 0 when it runs out.
     if(survival_time==0) 
     {
       
       main_flow_script.local_missions[37]=1;
       mission_cleared[0]=true;
     }

    }

        public void Level_12_Missions()
     {
        if(mission_cleared[0]&&mission_cleared[1]&&mission_cleared[2])
        {
          zombie_initialize.SetActive(false);
          if(mission_clear!=1)
          mission_clear=1;

        }
        

         // Knife kills this level must reach 5.
         if(PlayerPrefs.GetInt("killedbyKnife",0)>=(zombies_killed_by_gun+5)) 
     {
       
       main_flow_script.local_missions[36]=1;
       mission_cleared[2]=true;
     }


     // Score must reach 8000 before the 300-second timer runs out; once it hits 0 this check can
     // no longer pass.
     if(local_score>=8000&&survival_time!=0)
       {
       
       main_flow_script.local_missions[35]=1;
       mission_cleared[1]=true;
       }


     if(local_headshots>=100) 
     {
       
       main_flow_script.local_missions[34]=1;
       mission_cleared[0]=true;
     }

    }

        public void Level_11_Missions()
     {
        if(mission_cleared[0]&&mission_cleared[1]&&mission_cleared[2])
        {
          zombie_initialize.SetActive(false);
          if(mission_clear!=1)
          mission_clear=1;

        }
        

         // Health must still be at least 85 when the other two objectives are both done.
         if(PlayerPrefs.GetInt("health_player",100)>=85   && mission_cleared[0]==true && mission_cleared[1]==true) 
     {
       
       main_flow_script.local_missions[33]=1;
       mission_cleared[2]=true;
     }


     if(local_score>=14000)
       {
       
       main_flow_script.local_missions[32]=1;
       mission_cleared[1]=true;
       }


     if(PlayerPrefs.GetInt("killedbySGUN",0)>=(zombies_killed_by_gun+100)) 
     {
       
       main_flow_script.local_missions[31]=1;
       mission_cleared[0]=true;
     }

    }

        public void Level_10_Missions()
      {
        if(mission_cleared[0]&&mission_cleared[1]&&mission_cleared[2])
        {
          zombie_initialize.SetActive(false);
          if(mission_clear!=1)
          mission_clear=1;

        }
        

         if(medipack_used==PlayerPrefs.GetInt("MedipackUsed",0)   && mission_cleared[0]==true && mission_cleared[1]==true) 
     {
       
       main_flow_script.local_missions[30]=1;
       mission_cleared[2]=true;
     }


     if(local_score>=12000)
       {
       
       main_flow_script.local_missions[29]=1;
       mission_cleared[1]=true;
       }


     if(local_zombies_killed>=100) 
     {
       
       main_flow_script.local_missions[28]=1;
       mission_cleared[0]=true;
     }

    }
        public void Level_9_Missions()
    {
        if(mission_cleared[0]&&mission_cleared[1]&&mission_cleared[2])
        {
          zombie_initialize.SetActive(false);
          if(mission_clear!=1)
          mission_clear=1;

        }
        

         if(local_zombies_killed>=70) 
     {
       
       main_flow_script.local_missions[27]=1;
       mission_cleared[2]=true;
     }


     if(local_score>=11000)
       {
       
       main_flow_script.local_missions[26]=1;
       mission_cleared[1]=true;
       }


     if(survival_time==0) 
     {
       
       main_flow_script.local_missions[25]=1;
       mission_cleared[0]=true;
     }

    }


        public void Level_8_Missions()
    {
        if(mission_cleared[0]&&mission_cleared[1]&&mission_cleared[2])
        {
          zombie_initialize.SetActive(false);
          if(mission_clear!=1)
          mission_clear=1;

        }
        

        // Strictly greater: a single knife kill during the level is enough.
        if(PlayerPrefs.GetInt("killedbyKnife",0)>zombies_killed_by_gun) 
     {
       
       main_flow_script.local_missions[24]=1;
       mission_cleared[2]=true;
     }


     if(local_score>=9000)
       {
       
       main_flow_script.local_missions[23]=1;
       mission_cleared[1]=true;
       }


     if(local_headshots>=50) 
     {
       
       main_flow_script.local_missions[22]=1;
       mission_cleared[0]=true;
     }

    }

     public void Level_7_Missions()
    {
        if(mission_cleared[0]&&mission_cleared[1]&&mission_cleared[2])
        {
          zombie_initialize.SetActive(false);
          if(mission_clear!=1)
          mission_clear=1;

        }
        

        // Headshots below 1 means none; checked once both other objectives have latched.
        if(local_headshots<1   && mission_cleared[0]==true && mission_cleared[1]==true) 
     {
       
       main_flow_script.local_missions[21]=1;
       mission_cleared[2]=true;
     }


     if(local_score>=7500)
       {
       
       main_flow_script.local_missions[20]=1;
       mission_cleared[1]=true;
       }


     if(PlayerPrefs.GetInt("killedbySMG",0)>=(zombies_killed_by_gun+30)) 
     {
       
       main_flow_script.local_missions[19]=1;
       mission_cleared[0]=true;
     }

    }

public void  Level_6_Missions()
    {
        if(mission_cleared[0]&&mission_cleared[1]&&mission_cleared[2])
        {
          zombie_initialize.SetActive(false);
          if(mission_clear!=1)
          mission_clear=1;

        }
        

         if(local_headshots>=20) 
     {
       
       main_flow_script.local_missions[18]=1;
       mission_cleared[2]=true;
     }


     if(local_score>=5000)
       {
       
       main_flow_script.local_missions[17]=1;
       mission_cleared[1]=true;
       }


     if(PlayerPrefs.GetInt("killedbyDeagle",0)>=(zombies_killed_by_gun+20)) 
     {
       
       main_flow_script.local_missions[16]=1;
       mission_cleared[0]=true;
     }

    }

public void  Level_5_Missions()
    {

        if(mission_cleared[0]&&mission_cleared[1]&&mission_cleared[2])
        {
          zombie_initialize.SetActive(false);
          if(mission_clear!=1)
          mission_clear=1;

        }
        

         if(local_zombies_killed>=40) 
     {
       
       main_flow_script.local_missions[15]=1;
       mission_cleared[2]=true;
     }


     // Ten Deagle kills beyond the level-start value, e.g. 12 stored at Start means the counter
     // must reach 22.
     if(PlayerPrefs.GetInt("killedbyDeagle",0)>=(zombies_killed_by_gun+10))
       {
       
       main_flow_script.local_missions[14]=1;
       mission_cleared[1]=true;
       }


     if(survival_time==0) 
     {
       
       main_flow_script.local_missions[13]=1;
       mission_cleared[0]=true;
     }

    }
public void Level_4_Missions()
    {


        
        if(mission_cleared[0]&&mission_cleared[1]&&mission_cleared[2])
        {
          zombie_initialize.SetActive(false);
          if(mission_clear!=1)
          mission_clear=1;

        }
        

        // Reads the stored armour purchase counter directly, with no baseline, so a value above 0
        // from any earlier play also counts.
        if(PlayerPrefs.GetInt("Armor_Purchased",0)>0) 
     {
       
       main_flow_script.local_missions[12]=1;
       mission_cleared[2]=true;
     }


     if(local_score>=4000)
       {
       
       main_flow_script.local_missions[11]=1;
       mission_cleared[1]=true;
       }


     if(local_headshots>=10) 
     {
       
       main_flow_script.local_missions[10]=1;
       mission_cleared[0]=true;
     }

    }
    public void  Level_3_Missions()
    {
        if(mission_cleared[0]&&mission_cleared[1]&&mission_cleared[2])
        {
          zombie_initialize.SetActive(false);
          if(mission_clear!=1)
          mission_clear=1;

        }
        

         if(local_score>=2500) 
     {
       
       main_flow_script.local_missions[9]=1;
       mission_cleared[2]=true;
     }


     // Also true if no object named "mutant" existed when Start ran, since the field then stays
     // null.
     if(mutant==null)
       {
       
       main_flow_script.local_missions[8]=1;
       mission_cleared[1]=true;
       }


     if(survival_time==0)
     {
       
       main_flow_script.local_missions[7]=1;
       mission_cleared[0]=true;
     }

    }


    public void  Level_2_Missions()
    {
        if(mission_cleared[0]&&mission_cleared[1]&&mission_cleared[2])
        {
          zombie_initialize.SetActive(false);
          if(mission_clear!=1)
          mission_clear=1;

        }
        

     // Like the two checks after it, compares the stored counter against 0 with no per-level
     // baseline.
     if(PlayerPrefs.GetInt("MedipackUsed",0)>0) 
     {
       print("medipack"+PlayerPrefs.GetInt("MedipackUsed",0));
       main_flow_script.local_missions[6]=1;
       mission_cleared[2]=true;
     }


     if(PlayerPrefs.GetInt("Machine_gun_used",0)>0)
     {
       main_flow_script.local_missions[5]=1;
       mission_cleared[1]=true;
     }


     


     if(local_zombies_killed>=25) 
     {
       
       main_flow_script.local_missions[4]=1;
       mission_cleared[0]=true;
     }


    }

public void Level_1_Missions()
    {

        
        if(mission_cleared[0]&&mission_cleared[1]&&mission_cleared[2])
        {
          mission_clear=1;
           
          zombie_initialize.SetActive(false);
          if(mission_clear!=1)
          mission_clear=1;

        }
        

        
     // Level 1 thresholds: score 1000, 2 headshots and 10 kills, writing local_missions 3, 2 and
     // 1.
     if(local_score>=1000) 
     {
       
       main_flow_script.local_missions[3]=1;
       mission_cleared[2]=true;
     }


     if(local_headshots>=2)
     {
       
       main_flow_script.local_missions[2]=1;
       mission_cleared[1]=true;
     }
     if(local_zombies_killed>=10) 
     {
       
       main_flow_script.local_missions[1]=1;
       mission_cleared[0]=true;
     }

    }

/// <summary>
/// Drawing and the end-of-level timing happen only while game_state is 1.
/// </summary>
public void OnGUI()
    {
        

       
            
        
        if(Main_flow.game_state==1)
        {
      
       
        
        // Drawn first so the banners below appear on top of the notices.
        Message_Popup();

        if(mission_clear==1)
        {
            MainMenu.AutoResize((int)Swidth,(int)Sheight);

            // Eases the banner from -500 toward y=100 at 10 percent of the gap per GUI event.
            smooth_move=Mathf.Lerp(smooth_move,100,0.1f);
       GUI.Label(new Rect(640,smooth_move,100,100),"Kill all the zombies to clear the level",gui_skin.customStyles[8]);
     
            
        }
        if(mission_clear==2&&Main_flow.game_state!=3)
        {
            MainMenu.AutoResize((int)Swidth,(int)Sheight);
            
        GUI.Label(new Rect(640,200,100,100),"LEVEL CLEAR",gui_skin.customStyles[7]);
        
             // Counts per GUI event, using that frame's deltaTime each time.
             count_level_complete+=Time.deltaTime;
              
             // Ends the level: sets phase 3 and game_state 3, which stops this branch and all
             // further OnGUI drawing here.
             if(count_level_complete>2&&Main_flow.game_state!=3)
             {
                    mission_clear=3;
                    Main_flow.game_state=3;
            // Each flag is set to 1 only while it is still 0, so an existing nonzero value such as
            // 2 is kept.
            if(PlayerPrefs.GetInt("mission1",0)==0)
                   PlayerPrefs.SetInt("mission1",1);
                   
              if(PlayerPrefs.GetInt("mission2",0)==0)
                   PlayerPrefs.SetInt("mission2",1);
                   
              if(PlayerPrefs.GetInt("mission3",0)==0)
                   PlayerPrefs.SetInt("mission3",1);

             }
        }
       

       

       // Runs after drawing, so a notice queued here first appears on the next GUI event.
       Missions_Popup();
        }
        }


    /// <summary>
    /// Returns true and enters phase 2, resetting Update's 2-second timer, when no object tagged
    /// "zombie" is found.
    /// </summary>
    public bool  Zombies_Left()
             {
            if(GameObject.FindWithTag("zombie")==null) 
            {  
                   mission_clear=2;
                   count_time=0;

                    return true;
            }

          
            else
             return false;

             }
    /// <summary>
    /// Keeps the spawner in step with game_state: off in state 2, back on in state 1 unless every
    /// objective has latched.
    /// </summary>
    public void LateUpdate () {

        if((Main_flow.game_state==2)&&zombie_initialize.activeInHierarchy)
        {
         print("game_state==2");
          zombie_initialize.SetActive(false);
         }

// Without the all-cleared guard below, this would undo the level methods switching the spawner
// off.
if(zombie_initialize.active==false&&Main_flow.game_state==1)
 {
     
     if(mission_cleared[0]&&mission_cleared[1]&&mission_cleared[2])
       return;
      

     zombie_initialize.SetActive(true);
      }

	}
}
