using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds the example's scene and drives it with the example's commands.
public abstract class Scene
{
	protected StringWriter log = new StringWriter();
	protected GUIManager gui { get { return GUIManager.instance; } }
	protected EnemyManager enemies { get { return EnemyManager.instance; } }

	// A new scene on fresh saved settings; save runs before the game wakes.
	protected void Start(Action save = null)
	{
		Console.SetOut(log);
		PlayerPrefs.DeleteAll();
		SmartIAP.Instance().pays = false;
		SmartIAP.Instance().sold.Clear();
		if (save != null) save();
		Host.Build();
	}

	// Starts with a plane owned and chosen, and plays it.
	protected void StartGame(JetFighter plane)
	{
		Start(() => { PlayerPrefs.SetInt(plane.ToString(), 1); PlayerPrefs.SetInt("plane", (int)plane); });
		Play("tap play", "tap SPlay", "wait 2.5");
	}

	// Runs the commands and returns what they printed.
	protected string Play(params string[] commands)
	{
		log.GetStringBuilder().Clear();
		foreach (string command in commands) Host.Run(command);
		return log.ToString();
	}
}
