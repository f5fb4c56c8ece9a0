// Stand-in for the scene manager package (Ancient Light Studios' Scene Manager): SMLevelProgress, the
// level progress kept under a configuration's name. It keeps nothing but that name here.
public class SMLevelProgress
{
	public string ConfigurationName { get; private set; }

	public SMLevelProgress(string configurationName)
	{
		ConfigurationName = configurationName;
	}
}
