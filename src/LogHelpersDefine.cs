/// <summary>
/// Holds the resource paths of two debug prefabs as string constants.
/// </summary>
public class LogHelpersDefine
{
	public const string UIPath_UnityFileDebug = "Prefabs/UnityFileDebug";
	public const string UIPath_IngameDebugConsole = "Prefabs/IngameDebugConsole";
}
