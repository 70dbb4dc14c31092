using UnityEngine;

/// <summary>
/// Sends a scene load through the OBROVIKInGameLoading scene, storing the target name in PlayerPrefs.
/// </summary>
public class OBROVIKApplication 
{
	public static int MainMenuDisplayCount = 0;

	public static void LoadLevel(string name)
	{
		PlayerPrefs.SetString ("OBROVIKSceneToLoadName", name);
		Application.LoadLevel ("OBROVIKInGameLoading");
	}
}
