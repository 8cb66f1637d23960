/*
 * Deactivates its own GameObject as soon as it wakes. Restore asks the billing library to restore
 * earlier purchases.
 */
using UnityEngine;
using Unibill;

public class RestoreIOS : MonoBehaviour 
{
	void Awake()
	{		
		gameObject.SetActive(false);
	}
	
	public void Restore()
	{
		Unibiller.restoreTransactions();
	}
}
