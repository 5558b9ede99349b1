using UnityEngine;

/// <summary>
/// Scales a texture's rect to the screen against guiControl's 1280-wide reference.
/// </summary>
public class ScaleController {
	
	public static Rect scaledRect(float x, float y, float width, float height) {
		guiControl.buttoncalculations(width,height,1280,480);
		return new Rect(x,y,Screen.width/guiControl.ydashval,Screen.width/guiControl.zval);
	}
}
