// Stand-in for the SM Scene Manager plug-in (SMSceneManager, SMSceneConfigurationLoader, SMSceneConfiguration,
// SMLevelProgress): LoadScreen loads the named scene; a transition prefab (e.g. the fade) just loads it.
using UnityEngine;

public class SMSceneConfiguration
{
	public string name;

	public SMSceneConfiguration(string name)
	{
		this.name = name;
	}
}

public static class SMSceneConfigurationLoader
{
	public static SMSceneConfiguration LoadActiveConfiguration(string name)
	{
		return new SMSceneConfiguration(name);
	}
}

public class SMLevelProgress
{
	public string configurationName;

	public SMLevelProgress(string configurationName)
	{
		this.configurationName = configurationName;
	}
}

public class SMSceneManager
{
	SMSceneConfiguration configuration;

	public SMLevelProgress LevelProgress { get; set; }
	public string TransitionPrefab { get; set; }

	public SMSceneManager(SMSceneConfiguration configuration)
	{
		this.configuration = configuration;
	}

	public string ConfigurationName
	{
		get { return configuration.name; }
	}

	public void LoadScreen(string screenId)
	{
		Application.LoadLevel(screenId);
	}
}
