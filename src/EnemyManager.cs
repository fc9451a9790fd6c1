using UnityEngine;
using System.Collections.Generic;

public class EnemyManager : MonoBehaviour {
	
	private static EnemyManager mInstance = null;
	
	public static EnemyManager instance {
		get {
			if(mInstance == null) {
				mInstance = FindObjectOfType(typeof (EnemyManager)) as EnemyManager;
				if (mInstance == null) {
					GameObject obj = new GameObject("EnemyManager");
					mInstance = obj.AddComponent(typeof (EnemyManager)) as EnemyManager;
				}
			}
			return mInstance;
		}
	}
	public int level = 1;
	[HideInInspector]
	public List<Transform> enemies = new List<Transform>();
	// The bullets and missiles in flight.
	[HideInInspector]
	public List<Transform> shots = new List<Transform>();
	// An enemy comes every second and takes 4 s from the top to the player; 3 kills clear a level.
	public float spawnInterval = 1.0f;
	public float enemySpeed = 2.5f;
	public float shotSpeed = 10.0f;
	public float top = 10.0f;
	public int killsPerLevel = 3;
	public int points = 10;
	float nextSpawn;
	
	public void SpawnBullet()
	{
		shots.Add(Spawn("Bullet",GUIManager.instance.player.transform.position));
	}
	
	public void LaunchMissile()
	{
		shots.Add(Spawn("Missile",GUIManager.instance.player.transform.position));
		GUIManager.instance.missileCount--;
		GUIManager.instance.lastMissileFireTime = Time.time;
	}
	
	public void Clear()
	{
		foreach(Transform t in enemies){
			Destroy(t.gameObject);
		}
		foreach(Transform t in shots){
			Destroy(t.gameObject);
		}
		enemies.Clear();
		shots.Clear();
		nextSpawn = Time.time + spawnInterval;
	}
	
	// The game runs while there is a player; this component is disabled while the game is paused.
	void Update()
	{
		JetControl player = GUIManager.instance.player;
		if(player && Time.time >= nextSpawn){
			nextSpawn = Time.time + spawnInterval;
			enemies.Add(Spawn("Enemy",new Vector3(player.transform.position.x,top,0)));
		}
		Move(shots,shotSpeed);
		Move(enemies,-enemySpeed);
		foreach(Transform enemy in enemies.ToArray()){
			Transform shot = shots.Find(s => Vector2.Distance(s.position,enemy.position) < 0.5f);
			if(shot){
				Remove(shots,shot);
				Remove(enemies,enemy);
				GameManager.instance.score += points;
				if(GameManager.instance.score >= level * killsPerLevel * points){
					GUIManager.instance.currentUI = GUIManager.MainGUI.CongratsMenu;
					level++;
				}
			}else if(player && player.candetectCollision && Vector2.Distance(player.transform.position,enemy.position) < 0.5f){
				Remove(enemies,enemy);
				GameManager.instance.GameOver();
			}
		}
	}
	
	Transform Spawn(string name, Vector3 position)
	{
		Transform t = new GameObject(name).transform;
		t.position = position;
		return t;
	}
	
	// Moves each one up (or down, at a negative speed) and removes it once it leaves the play area.
	void Move(List<Transform> list, float speed)
	{
		foreach(Transform t in list.ToArray()){
			Vector3 position = t.position;
			position.y += speed * Time.deltaTime;
			t.position = position;
			if(position.y > top + 2 || position.y < -2){
				Remove(list,t);
			}
		}
	}
	
	void Remove(List<Transform> list, Transform t)
	{
		list.Remove(t);
		Destroy(t.gameObject);
	}
}
