/**
 * @file			SMGameEnvironment.cs
 * @brief			The class contains the variables which hold the main data regarding
 * 					the scene manager.
 * @note			None
 * @warning			None
**/

public class SMGameEnvironment
{
	private static SMGameEnvironment 	instance;
	private SMSceneManager 				sceneManager;
	
	/**
	 * @brief		Empty Constructor of class SMGameEnvironment
	 * @note		Creation of all the managers defined in this class.
	 */
	public SMGameEnvironment()
	{
		// The first access to Instance loads the "GameConfig" scene configuration. It then
		// attaches level progress stored under that configuration's name.
		sceneManager = new SMSceneManager(SMSceneConfigurationLoader.LoadActiveConfiguration("GameConfig"));
		sceneManager.LevelProgress = new SMLevelProgress(sceneManager.ConfigurationName);
	}
	
	/**
	 * @brief		Accessor method for getting a instance of class SMGameEnvironment
	 * @note		None
	 */
	public static SMGameEnvironment Instance
	{
		get { 
			if (instance == null)
			{
				instance = new SMGameEnvironment ();
			}	
			return instance; 
		}
	}
	/**
	 * @brief		Accessor method for getting the SMSceneManager
	 * @note		None
	 */
	public SMSceneManager SceneManager
	{
		get { return sceneManager; }
	}
}
