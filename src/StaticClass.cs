/// <summary>
/// Holds one static integer that outlives scene loads for the life of the process.
/// </summary>
public static class StaticClass
{
	public static int CrossSceneInformation;
}
