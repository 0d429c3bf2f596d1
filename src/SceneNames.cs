/*
 * Holds scene names as string constants; GAMEPLAY and MAINSCENE both name "Level 1".
 */
using UnityEngine;

public class SceneNames : MonoBehaviour {

	//Main
	public const string MENU = "MenuNew";
    public const string LEVELSELECTION = "LevelSelection";
	public const string GAMEPLAY = "Level 1";
	public const string MAINSCENE = "Level 1";

	
}
