using UnityEngine;

// The main-menu character: while enabled it steps its GUITexture through its frames.
public class CharacterAnimator : MonoBehaviour {
	
	public Texture[] frames;
	public float framesPerSecond = 8;
	GUITexture image;
	
	void Awake()
	{
		image = GetComponent<GUITexture>();
	}
	
	void Update()
	{
		image.texture = frames[(int)(Time.time * framesPerSecond) % frames.Length];
	}
}
