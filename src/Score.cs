using UnityEngine;

public class Score : MonoBehaviour {
	
	/// <summary>
	/// The last race's score. Static so it survives the scene load back to the garage, which saves
	/// it as the best when it beats the stored one.
	/// </summary>
	public static int ScoreValue = 0;
}
