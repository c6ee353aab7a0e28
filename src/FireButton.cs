/*
 * Draws an on-screen FIRE button in a 1280x800 reference layout scaled to the real screen;
 * pressing it currently does nothing.
 */
using UnityEngine;

[System.Serializable] 
public class FireButton : MonoBehaviour {

	public float Swidth;
	public float Sheight;

	public GUISkin guiSkin;
	// Use this for initialization
	public void Start () {

		Swidth=1280;
	    Sheight=800;
	}

    public void Update()
    {}
	
	public void OnGUI()
    {
	FireButton.AutoResize((int)this.Swidth,(int)this.Sheight);

		if(GUI.Button(new Rect(0,Sheight-200,200,200),"FIRE",guiSkin.GetStyle("FireButton")))
        {}
	
	}


	public static void  AutoResize ( int screenWidth ,   int screenHeight  ) {
   // Screen-to-reference ratios, e.g. a 2560x1600 screen gives a scale of 2 on both axes.
   Vector2 resizeRatio = new Vector2 (Screen.width / (float)screenWidth, Screen.height / (float)screenHeight);
   GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (resizeRatio.x, resizeRatio.y, 1));
}
}
