using UnityEngine;

// The player's jet.
public class JetControl : MonoBehaviour {
	
	// An enemy ends the game only while this is true.
	public bool candetectCollision = true;
	public JetFighter plane;
}
