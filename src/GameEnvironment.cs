/// <summary>
/// This is the core application infrastructure glue, basically a namespace
/// for our global services.
/// </summary>
public class GameEnvironment
{
	private static GameEnvironment instance;
	
	private SMSceneManager sceneManager;
	private GameEnvironment()
	{		
		this.sceneManager = new SMSceneManager(SMSceneConfigurationLoader.LoadActiveConfiguration("Config"));
		// Progress is keyed by the loaded configuration's name.
		this.sceneManager.LevelProgress = new SMLevelProgress(this.sceneManager.ConfigurationName);
	}
	/// <summary>
	/// Created lazily on first access, after which the one instance serves every caller.
	/// </summary>
	public static GameEnvironment Instance
	{
		get
		{
			if (instance == null)
				instance = new GameEnvironment();
			
			return instance;
		}
	}
	
	public SMSceneManager SceneManager
	{
		get
		{
			return this.sceneManager;
		}
	}
}
