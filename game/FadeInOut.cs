/*
 * Draws a full-screen texture through OnGUI whose alpha moves each frame toward 0 or up to a 0.8
 * cap, with fadeIn and fadeOut only choosing the direction.
 */
using UnityEngine;



	[System.Serializable]
	public class FadeInOut : MonoBehaviour {
		public Texture2D fadeOutTexture;
		public float fadeSpeed;
		private int drawDepth;
		private float alpha;
		private int fadeDir;
		
		public bool isFadeIn=false;
		public bool isFadeOut=false;
		
		public FadeInOut(){
			fadeSpeed = 0.3f;
			drawDepth = -1;
			fadeDir = 1;
		}
		
		public virtual void OnGUI() {
			GUI.depth = drawDepth;
			// Scaled by frame time, so at fadeSpeed 0.3 going from 0 to the 0.8 cap takes about
			// 2.7 seconds.
			alpha += fadeDir*fadeSpeed*Time.deltaTime;
			alpha=Mathf.Clamp01(alpha);
			if(alpha > 0.8f)
				alpha = 0.8f;   
			Color guiColor = GUI.color;
			guiColor.a = alpha; 
			GUI.color = guiColor;
			
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeOutTexture);
		}
		public virtual void fadeIn(){
			fadeDir=1;	
		}
		public virtual void fadeOut() {
		fadeDir=-1;
	}
	
	    public virtual void Start() {
	    }
	
	    public virtual void OnEnable() {
	    	if(isFadeIn){
				alpha=1f;
				fadeOut();
			}
			else if(isFadeOut){
				alpha=0f;
				fadeIn();
			}
	    }
}
