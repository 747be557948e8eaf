/*
 * Switches the screen between fixed portrait and fixed landscape. It also sets the reference
 * resolution of the scalers on the objects named Canvas and CanvasGame to match. OnInstance looks
 * both scalers up by name, and the Find results are used without a null check, so both objects
 * must exist when the singleton is created.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScreenHelper : Singleton<ScreenHelper>
{
	private CanvasScaler canvasScaler;
	private CanvasScaler gameCanvasScaler;

	public override void OnInstance ()
	{
		base.OnInstance (); 
		if (canvasScaler == null)
		{
			canvasScaler = GameObject.Find ("Canvas").GetComponent<CanvasScaler> ();
		}
		if (gameCanvasScaler == null)
		{
			gameCanvasScaler = GameObject.Find ("CanvasGame").GetComponent<CanvasScaler> ();
		}
	}

	/*强制游戏横屏*/
	public void HorizontalScreen(){
		Screen.orientation = ScreenOrientation.Landscape;
		Screen.autorotateToPortrait = false;
		Screen.autorotateToPortraitUpsideDown = false;
		Screen.autorotateToLandscapeLeft = true;
		Screen.autorotateToLandscapeRight = true;

		if (canvasScaler != null)
		{
			// Landscape uses 1624x750, the portrait size with the axes swapped, so layouts scale
			// against the same design size in either orientation.
			canvasScaler.referenceResolution = new Vector2 (1624, 750);
		}
		if (gameCanvasScaler != null)
		{
			gameCanvasScaler.referenceResolution = new Vector2 (1624, 750);
		}
	}

	public void VerticalScreen()
	{
		Screen.orientation = ScreenOrientation.Portrait;
		// All autorotation is turned off, so the screen stays in the portrait orientation set
		// above.
		Screen.autorotateToPortrait = false;
		Screen.autorotateToPortraitUpsideDown = false;
		Screen.autorotateToLandscapeLeft = false;
		Screen.autorotateToLandscapeRight = false;

		if(canvasScaler != null)
		{
			canvasScaler.referenceResolution = new Vector2(750, 1624);
		}
		if(gameCanvasScaler != null)
		{
			gameCanvasScaler.referenceResolution = new Vector2(750, 1624);
		}
	}
}
