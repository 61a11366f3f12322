/*
 * Scales every active GUIText once at startup from a 640 by 320 layout to the current screen:
 * offsets by the width and height ratios, font size by the width ratio only.
 */
using System;
using UnityEngine; 

[Serializable]
public class AutoAdjustGUIText : MonoBehaviour
{
    public float origW = 640;          
    public float origH = 320;          
               
    public void Start() {
        // Determine proportions of orginal and current screen                
        float PropX = Screen.width / origW;
        float PropY = Screen.height / origH;

        // Adjust all GUITexts if necessary
        GUIText[] guiTexts = FindObjectsOfType(typeof(GUIText)) as GUIText[];
        foreach (GUIText guiText in guiTexts) {                 
            // Adjust position...
            Vector2 pos = guiText.pixelOffset;
            
            // ...and size
            int size = guiText.fontSize;            

            guiText.pixelOffset = new Vector2(pos.x * PropX, pos.y * PropY);          
            // The cast truncates; on 1280 by 960, size 14 becomes 28 and offset (10, 20) becomes
            // (20, 60).
            guiText.fontSize = (int)(size * PropX);
        }            
    }                 
}
