using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LevelManager : MonoBehaviour {

	public static List <string> levelNames;
	
	public int currentLevelNum;
	
	public int maxLevelNum;

	public bool isDarkLevel;

	public Material [] mat;

	public GUIText ln;




	static Stack <string> levelStack;

	static LevelManager()
	{
		levelStack = new Stack<string>();
		levelNames = new List<string> ();
		
		//cannot change the order !
		//when choose the mission, the LM find the current level by this order
		levelNames.Add("Stage");
		levelNames.Add ("City1");
		levelNames.Add ("TempleScene");
		levelNames.Add ("TempleScene1");
		levelNames.Add ("TempleScene2");
		levelNames.Add ("TempleScene3");
		levelNames.Add ("TempleScene4");
		levelNames.Add ("TempleScene5");
	}

	/// <summary>
	/// The next level is whatever is stored under SelectedLevel, not a position in levelNames.
	/// </summary>
	public static string GetNextLevel()
	{
		return PlayerPrefs.GetString ("SelectedLevel");
	}

	//return and pop
	public static string PopLevel()
	{


		// Expects the game level menu on top and the current level under it; Pop on an empty stack
		// throws InvalidOperationException.
		levelStack.Pop ();//pop gamelvelMenu
		string returnString = levelStack.Pop ();//pop cur level
		 
		foreach( string c in levelStack )
		{
			print ( "stack content " + c + " " + levelStack.Count );
		}




		return returnString;

	}

	public static void PushLevel(string name)
	{
		levelStack.Push (name);
		 
		foreach( string c in levelStack )
		{
			print ( "stack content " + c + " " + levelStack.Count );
		}
	}

	// Use this for initialization
	void Start () {

		// Each material is tinted black on dark levels and white otherwise.
		for( int i = 0; i < mat.Length; i++ )
		{
			if(isDarkLevel)
			{
				mat[i].color = new Color(0,0,0,1);
			}
			else
			{
				mat[i].color = new Color(1,1,1,1);
			}
		}

		// MaxLevelNum matches the levelNames count, 8 here.
		PlayerPrefs.SetInt("MaxLevelNum", levelNames.Count );

		PlayerPrefs.SetInt ("CurrentLevelNum", 0);


		//display the version num
		ln.text = "WIP: v1.1"; 
	}
}
