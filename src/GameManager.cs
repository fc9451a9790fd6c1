using UnityEngine;

public class GameManager : MonoBehaviour {
	
	private static GameManager mInstance = null;
	
	public static GameManager instance {
		get {
			if(mInstance == null) {
				mInstance = FindObjectOfType(typeof (GameManager)) as GameManager;
				if (mInstance == null) {
					GameObject obj = new GameObject("GameManager");
					mInstance = obj.AddComponent(typeof (GameManager)) as GameManager;
				}
			}
			return mInstance;
		}
	}
	public int score;
	EnemyManager managerEnemy;
	
	void Awake()
	{
		managerEnemy = EnemyManager.instance;
		SmartIAP.Instance().purchaseSucceeded = OnPurchase;
	}
	
	// Each product the store reports as bought or restored.
	void OnPurchase(string productId)
	{
		switch(productId)
		{
		case "com.inapp.medium":
			GUIManager.instance.hasFighter = true;
			break;
		case "com.inapp.top":
			GUIManager.instance.hasBomber = true;
			break;
		case "com.inapp.moreliv":
			GUIManager.instance.currentUI = GUIManager.MainGUI.RestoreMenu;
			break;
		}
	}
	
	public void StartGame()
	{
		score = 0;
		managerEnemy.level = 1;
		ReSpawnPlayer();
	}
	
	// A new player on a cleared field; the score and level go on.
	public void ReSpawnPlayer()
	{
		StopGame();
		CreatePlayer();
		PauseGame(false);
	}
	
	// The enemies, the shots and the spawning all move in EnemyManager's Update.
	public void PauseGame(bool pause)
	{
		managerEnemy.enabled = !pause;
	}
	
	public void StopGame()
	{
		RemovePlayer();
		managerEnemy.Clear();
	}
	
	public void CreatePlayer()
	{
		RemovePlayer();
		JetControl jet = new GameObject("Player").AddComponent(typeof (JetControl)) as JetControl;
		jet.plane = (JetFighter)PlayerPrefs.GetInt("plane");
		GUIManager.instance.player = jet;
	}
	
	// An enemy reached the player. GUIManager shows a video ad on every 5th game over.
	public void GameOver()
	{
		RemovePlayer();
		PlayerPrefs.SetInt("overTime",PlayerPrefs.GetInt("overTime") + 1);
		GUIManager.instance.currentUI = GUIManager.MainGUI.GameOver;
	}
	
	void RemovePlayer()
	{
		if(GUIManager.instance.player){
			Destroy(GUIManager.instance.player.gameObject);
		}
	}
}
