/*
 * Covers the screen with a texture whose alpha moves by fadeSpeed per second in the current
 * direction. It starts opaque and fading toward clear, and each scene load restarts that fade.
 */
namespace CompleteProject
{
    using UnityEngine;
    using UnityEngine.UI;
    public class Fading : MonoBehaviour 
    {
        public Texture2D fadeOutTexture;					
        public float fadeSpeed = 0.8f;
        private int drawDepth = -1000; 
        private float alpha = 1.0f; 
        private int fadeDir = -1;       

        void OnGUI()
        {
            // With fadeSpeed 0.8, alpha goes from 1 to 0 in 1.25 seconds, and the clamp then holds
            // it at 0.
            alpha += fadeDir * fadeSpeed * Time.deltaTime;	
            alpha = Mathf.Clamp01(alpha);
            GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);	
            GUI.depth = drawDepth;						
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeOutTexture);	
        }

        
        public float BeginFade (int direction)
        {
            fadeDir = direction;
            return (fadeSpeed);					
        }
        

        void OnLevelWasLoaded()
        {
            BeginFade(-1);
        }


    }

}
