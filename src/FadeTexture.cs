using UnityEngine;

// The game screen's fade, enabled by GUIManager as the game screen opens. It fades its own GUITexture
// out, then starts the game, or resumes the paused game when the plane was changed.
public class FadeTexture : MonoBehaviour {
	
	public bool changingPlane;
	public float duration = 1.0f;
	GUITexture overlay;
	float startTime = -1;
	
	void Awake()
	{
		overlay = GetComponent<GUITexture>();
	}
	
	void Update()
	{
		if(startTime < 0){
			startTime = Time.time;
		}
		Color color = overlay.color;
		color.a = Mathf.Clamp(1 - (Time.time - startTime) / duration,0,1);
		overlay.color = color;
		if(color.a > 0){
			return;
		}
		startTime = -1;
		enabled = false;
		if(changingPlane){
			changingPlane = false;
			GameManager.instance.PauseGame(false);
		}else{
			GameManager.instance.StartGame();
		}
		AudioManager.instance.PlayBackgroundMusic(Sound.JetFLying);
	}
}
