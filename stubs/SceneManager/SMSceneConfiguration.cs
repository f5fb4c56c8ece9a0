// Stand-in for the scene manager package (Ancient Light Studios' Scene Manager): SMSceneConfiguration,
// a scene configuration: its name and its levels in order.
public class SMSceneConfiguration
{
	public string Name { get; private set; }
	public string[] Levels { get; private set; }

	public SMSceneConfiguration(string name, string[] levels)
	{
		Name = name;
		Levels = levels;
	}
}
