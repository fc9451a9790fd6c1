using UnityEngine;
using System;

// A full-screen overlay of one colour. After the delay its alpha goes from 1 to 0 (fade in) or from
// 0 to 1 over the duration, then onFinish is called. It runs on the engine's clock, so it also
// finishes while the game is paused.
public class Fade : MonoBehaviour {
	
	Color color;
	bool isFadeIn;
	float duration;
	float startTime;
	Action onFinish;
	GUITexture overlay;
	
	public static void StartAlphaFade(Color color, bool isFadeIn, float duration, float delay, Action onFinish = null)
	{
		GameObject obj = new GameObject("Fade");
		Fade fade = obj.AddComponent(typeof (Fade)) as Fade;
		fade.overlay = obj.AddComponent(typeof (GUITexture)) as GUITexture;
		fade.overlay.pixelInset = new Rect(0,0,Screen.width,Screen.height);
		fade.color = color;
		fade.isFadeIn = isFadeIn;
		fade.duration = duration;
		fade.startTime = Time.time + delay;
		fade.onFinish = onFinish;
		fade.Update();
	}
	
	void Update()
	{
		float t = Mathf.Clamp((Time.time - startTime) / duration,0,1);
		color.a = isFadeIn ? 1 - t : t;
		overlay.color = color;
		if(t < 1){
			return;
		}
		// A faded-in overlay is gone; a faded-out one stays covering the screen.
		if(isFadeIn){
			Destroy(gameObject);
		}else{
			enabled = false;
		}
		if(onFinish != null){
			onFinish();
		}
	}
}
