/*
 * Maps a mission index to its briefing text and its title through two parallel switches. Indices 1
 * to 20 are story missions with a place title and a longer briefing; 21 to 60 are objective
 * missions whose description and title are the same text. Any other index, including 0 and
 * negatives, yields string.Empty, so callers can use an empty result to detect an index outside
 * the table.
 */
using UnityEngine;

[System.Serializable()]
public class Levels_discriptions : MonoBehaviour {
	
	
	/// <summary>
	/// Returns the briefing for index; every branch assigns desc_text, which satisfies C# definite
	/// assignment before the return.
	/// </summary>
	public virtual string Missions_Discription ( int  index  ){
		string desc_text;
		// A switch over constant ints; unlisted values go to default.
		switch (index)
		{
		// Story missions start at 1, not 0.
		case 1:
			// Each case assigns and then breaks; C# forbids fall-through between non-empty cases,
			// so a missing break would fail to compile.
			desc_text="We need to clear this pathway to make our movement unhindered";
			break;
		case 2:
			desc_text="We might find some resources stocked up at the docks. Best check it out.";
			break;
		case 3:
			desc_text="We have received a distress signal from a warden in the city prison. Apparently, the warden has become a prisoner!";
			break;
		case 4:
			desc_text="Our old hideout has some crucial medicine and resources.  We may have to go back to grab them.";
			break;
		case 5:
			// Several strings use typographic apostrophes (’), so the font that draws them needs
			// that glyph.
			desc_text="Let’s raid the warehouse to grab some goods. We might need to re-enforce our walls.";
			break;
		case 6:
			desc_text="We need to get our hands on those meds. Though, it involves a great risk, we need to pay the town hospital a visit.";
			break;
		case 7:
			desc_text="There may be some weapons and munitions left at the military encampment, before it was overrun. It’ll be worth a look.";
			break;
		case 8:
			desc_text="It’s ironic how most of the survivors call from the most bizarre of places. The zombie apocalypse has turned the tables. ";
			break;
		// Cases 1, 9 and 16 share the same briefing, so the text alone cannot tell those missions
		// apart; only their titles differ.
		case 9:
			desc_text="We need to clear this pathway to make our movement unhindered";
			break;
		case 10:
			desc_text="Out of the few who survived, one happens to be Lady Pinkerton, the famous theatre actress. Said, the zombies couldn’t bite her, because she was dressed up as the Joan of Arc in a Knight Mail. We gotta rescue the Joan of Arc.";
			break;
		case 11:
			desc_text="No place like the Police HQ to locate arms in a city. This may be worth the risk.";
			break;
		case 12:
			desc_text="The bridge is apparently the only sane way in and out of the city. The highways are overly infested to make a stand. Go clean it up!";
			break;
		case 13:
			desc_text="There are plenty of resources to be grabbed from the mines. Best get our hands on them before they are plundered.";
			break;
		case 14:
			desc_text="As a kid, I always hated the munitions factory in the north. Now, it’s imperative to our survival. I will decide whether I still hate it or not, after we stash up on some ammo and get out of there safely.";
			break;
		case 15:
			desc_text="We may find many resources in the shipments. Let’s check it out.";
			break;
		case 16:
			desc_text="We need to clear this pathway to make our movement unhindered";
			break;
		case 17:
			desc_text="Distress call from a cave! We need to save a family. Who knows what horrors await there?";
			break;
		case 18:
			desc_text="When the zombies first started coming out, a couple of folk took shelter in a shack by the graveyard. They were able to survive due to the older zombies (People buried in the graves) being weak at the time of resurrection. Now they are by far the strongest. Beware while answering this distress call.";
			break;
		// Cases 18 and 19 also share one briefing; their titles are CEMETERY and CEMETERY-2.
		case 19:
			desc_text="When the zombies first started coming out, a couple of folk took shelter in a shack by the graveyard. They were able to survive due to the older zombies (People buried in the graves) being weak at the time of resurrection. Now they are by far the strongest. Beware while answering this distress call.";
			break;
		case 20:
			desc_text="We have received radio from Aaron from just outside our old hideout. Guess no one told her, we had to abandon it. It’s up to us to save her.";
			break;
		// From 21 on, each text here matches Missions_Title case for case; editing one without the
		// other makes the two lookups disagree.
		case 21:
			// The same objective text recurs at several indices (NO HEADSHOTS at 21, 42 and 48),
			// so a string cannot be mapped back to a unique index.
			desc_text="NO HEADSHOTS";
			break;
		case 22:
			desc_text="50 HEADSHOTS";
			break;	
		case 23:
			// Plain score targets (23, 26, 29, 32, 38 and onward) rise with the index up to 50000
			// at 59; 35 pairs a lower score with a time limit.
			desc_text="SCORE 9000 POINTS";
			break;	
		case 24:
			desc_text="KILL ATLEAST 1 ZOMBIE WITH KNIFE";
			break;	
		case 25:
			// This lookup returns only display text; the 5:00 limit is not available here as a
			// number.
			desc_text="SURVIVE LONGER THAN 5:00 MINUTES";
			break;	
		case 26:
			desc_text="SCORE 11000 POINTS";
			break;	
		case 27:
			desc_text="KILL 120 ZOMBIES";
			break;	
		case 28:
			desc_text="KILL 150 ZOMBIES";
			break;
		case 29:
			desc_text="SCORE 12000 POINTS";
			break;	
		case 30:
			desc_text="Do NOT USE MEDIPACK";
			break;	
		case 31:
			desc_text="KILL 150 ZOMBIES WITH SHOTGUN";
			break;	
		case 32:
			desc_text="SCORE 14000 POINTS";
			break;	
		case 33:
			desc_text="CLEAR THE MISSION WITH LONGER THAN 85% HEALTH";
			break;	
		case 34:
			// Headshot targets appear at 22 and 54 (50) and at 34 and 45 (100).
			desc_text="100 HEADSHOTS";
			break;	
		case 35:
			desc_text="SCORE 10000 POINTS IN 5:00 MINUTES";
			break;	
		case 36:
			desc_text="KILL ATLEAST 5 ZOMBIES WITH KNIFE";
			break;	
		case 37:
			desc_text="SURVIVE LONGER THAN 7:00 MINUTES";
			break;	
		case 38:
			desc_text="SCORE 15000 POINTS";
			break;	
		case 39:
			desc_text="DO NOT USE MEDIPACK";
			break;	
		case 40:
			// Plain kill targets grow from 120 at 27 to 1000 at 58; weapon-bound ones are at 24,
			// 31, 36, 43, 49 and 52.
			desc_text="KILL 250 ZOMBIES";
			break;
		case 41:
			desc_text="SCORE 18000 POINTS";
			break;	
		case 42:
			desc_text="NO HEADSHOTS";
			break;	
		case 43:
			desc_text="KILL 100 ZOMBIES WITH SNIPER";
			break;
		case 44:
			desc_text="SCORE 20000 POINTS";
			break;
		case 45:
			desc_text="ATLEAST 100 HEADSHOTS";
			break;	
		case 46:
			desc_text="USE GRENADE";
			break;
		case 47:
			desc_text="SCORE 22000 POINTS";
			break;
		case 48:
			desc_text="NO HEADSHOTS";
			break;	
		case 49:
			desc_text="KILL 20 ZOMBIES WITH KNIFE";
			break;
		case 50:
			desc_text="SCORE 25000 POINTS";
			break;
		case 51:
			desc_text="DO NOT USE MEDIPACK";
			break;	
		case 52:
			desc_text="KILL 20 ZOMBIES WITH RPG";
			break;
		case 53:
			desc_text="SCORE 30000 POINTS";
			break;
		case 54:
			desc_text="50 HEADSHOTS";
			break;	
		case 55:
			desc_text="KILL 500 ZOMBIES";
			break;
		case 56:
			desc_text="SCORE 35000 POINTS";
			break;
		case 57:
			desc_text="NO HEADSHOTS FOR 2 MINUTES";
			break;	
		case 58:
			desc_text="KILL 1000 ZOMBIES";
			break;
		case 59:
			desc_text="SCORE 50000 POINTS";
			break;
		case 60:
			desc_text="NO HEADSHOTS FOR 5 MINUTES";
			break;	
		// Indices outside 1 to 60 land here and get an empty string rather than null.
		default: 
			desc_text=string.Empty;
			break;
		}
		return desc_text;
	}

	
	/// <summary>
	/// Returns the short title for index, using the same numbering and range as
	/// Missions_Discription.
	/// </summary>
	public virtual string Missions_Title ( int  index  ){
		string title_text;
		switch (index)
		{
		// Story titles for 1 to 20 name places, except 1, 9 and 16, which are ordinal labels.
		case 1:
			title_text="47th";
			break;
		case 2:
			title_text="DOCKS";
			break;
		case 3:
			title_text="PRISON";
			break;
		case 4:
			title_text="HOUSE IN THE WOODS";
			break;
		case 5:
			title_text="WAREHOUSE";
			break;
		case 6:
			title_text="HOSPITAL";
			break;
		case 7:
			title_text="MILITARY";
			break;
		case 8:
			title_text="SEWERS";
			break;
		case 9:
			title_text="66th";
			break;
		case 10:
			title_text="THEATRE";
			break;
		case 11:
			title_text="POLICE HQ";
			break;
		case 12:
			title_text="BRIDGE";
			break;
		case 13:
			title_text="MINES";
			break;
		case 14:
			title_text="MUNITIONS FACTORY";
			break;
		case 15:
			title_text="TRAIN STATION";
			break;
		case 16:
			title_text="99th";
			break;
		case 17:
			title_text="CAVE";
			break;
		case 18:
			title_text="CEMETERY";
			break;
		case 19:
			title_text="CEMETERY-2";
			break;
		case 20:
			// This title keeps a trailing space, so exact string comparisons against it must
			// include the space.
			title_text="THE WOODS ";
			break;
		// Objective titles duplicate their descriptions, so for 21 to 60 both lookups return
		// identical strings.
		case 21:
			title_text="NO HEADSHOTS";
			break;
		case 22:
			title_text="50 HEADSHOTS";
			break;	
		case 23:
			title_text="SCORE 9000 POINTS";
			break;	
		case 24:
			title_text="KILL ATLEAST 1 ZOMBIE WITH KNIFE";
			break;	
		case 25:
			title_text="SURVIVE LONGER THAN 5:00 MINUTES";
			break;	
		case 26:
			title_text="SCORE 11000 POINTS";
			break;	
		case 27:
			title_text="KILL 120 ZOMBIES";
			break;	
		case 28:
			title_text="KILL 150 ZOMBIES";
			break;
		case 29:
			title_text="SCORE 12000 POINTS";
			break;	
		case 30:
			title_text="Do NOT USE MEDIPACK";
			break;	
		case 31:
			title_text="KILL 150 ZOMBIES WITH SHOTGUN";
			break;	
		case 32:
			title_text="SCORE 14000 POINTS";
			break;	
		case 33:
			title_text="CLEAR THE MISSION WITH LONGER THAN 85% HEALTH";
			break;	
		case 34:
			title_text="100 HEADSHOTS";
			break;	
		case 35:
			title_text="SCORE 10000 POINTS IN 5:00 MINUTES";
			break;	
		case 36:
			title_text="KILL ATLEAST 5 ZOMBIES WITH KNIFE";
			break;	
		case 37:
			title_text="SURVIVE LONGER THAN 7:00 MINUTES";
			break;	
		case 38:
			title_text="SCORE 15000 POINTS";
			break;	
		case 39:
			title_text="DO NOT USE MEDIPACK";
			break;	
		case 40:
			title_text="KILL 250 ZOMBIES";
			break;
		case 41:
			title_text="SCORE 18000 POINTS";
			break;	
		case 42:
			title_text="NO HEADSHOTS";
			break;	
		case 43:
			title_text="KILL 100 ZOMBIES WITH SNIPER";
			break;
		case 44:
			title_text="SCORE 20000 POINTS";
			break;
		case 45:
			title_text="ATLEAST 100 HEADSHOTS";
			break;	
		case 46:
			title_text="USE GRENADE";
			break;
		case 47:
			title_text="SCORE 22000 POINTS";
			break;
		case 48:
			title_text="NO HEADSHOTS";
			break;	
		case 49:
			title_text="KILL 20 ZOMBIES WITH KNIFE";
			break;
		case 50:
			title_text="SCORE 25000 POINTS";
			break;
		case 51:
			title_text="DO NOT USE MEDIPACK";
			break;	
		case 52:
			title_text="KILL 20 ZOMBIES WITH RPG";
			break;
		case 53:
			title_text="SCORE 30000 POINTS";
			break;
		case 54:
			title_text="50 HEADSHOTS";
			break;	
		case 55:
			title_text="KILL 500 ZOMBIES";
			break;
		case 56:
			title_text="SCORE 35000 POINTS";
			break;
		case 57:
			title_text="NO HEADSHOTS FOR 2 MINUTES";
			break;	
		case 58:
			title_text="KILL 1000 ZOMBIES";
			break;
		case 59:
			title_text="SCORE 50000 POINTS";
			break;
		case 60:
			title_text="NO HEADSHOTS FOR 5 MINUTES";
			break;	
		// Same out-of-range behaviour as the description lookup: string.Empty for any unlisted
		// index.
		default: 
			title_text=string.Empty;
			break;
		}
		// Returns title_text, which every branch, including default, has assigned.
		return title_text;
	}
}
