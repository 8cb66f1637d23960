/*
 * Waits half a second, calls BridgeHandler.instance.TryShowRater(), then loads the "Mainmenu"
 * scene.
 */
using UnityEngine;
using System.Collections;	

public class BetweenScenes : MonoBehaviour 
{
	private IEnumerator Start() 
	{
		yield return new WaitForSeconds(0.5f);
		BridgeHandler.instance.TryShowRater();
		// Skips two frames before the final half-second wait.
		yield return null;
		yield return null;
		yield return new WaitForSeconds(0.5f);
		
		Application.LoadLevel("Mainmenu");
    }
}
