/*
 * Drives the bike selection screen: the static BIKEIndex picks which bike mesh, info panel and
 * image are shown, and whether the start or the locked button appears. Start syncs the sound pause
 * with the stored setting, saves a new high score from Score.ScoreValue and shows the mesh for the
 * stored index. Update repaints the panels every frame from BIKEIndex and the saved score, so
 * showNextBIKE and showPreviousBIKE only move the index and swap meshes. CarInstianate later reads
 * the same BIKEIndex to spawn the chosen bike.
 */
using UnityEngine;

using UnityEngine.UI;
public class BIKESelection : MonoBehaviour {
	
	public GameObject [] BIKEMeshObjs; 
	/// <summary>
	/// Static, so the chosen bike persists across scene loads; it indexes BIKEMeshObjs and stays
	/// within 0 to Length-1.
	/// </summary>
	public  static int BIKEIndex = 0;
	
	public GameObject Infromationfirst;
	public GameObject InfromationSecond;
	public GameObject InfromationThird;
	
	public GameObject Imagefirst;
	public GameObject Imagesecond;
	public GameObject Imagethird;
	
	public GameObject StartBuuton;
	public GameObject lockedButon;
	
	public GameObject HighScore;
	
	Text HighScoreText;
	
	///<summary>
	///Works for initialization
	///</summary>
	void Start ()
	{
		// A stored Sound value of 0 mutes all audio; any other value unmutes it.
		if(PlayerPrefs.GetInt("Sound") == 0)
			AudioListener.pause = true;
		
		else
			AudioListener.pause = false;
		
		HighScoreText = HighScore.GetComponent<Text> ();
		
		// The saved best is written back only when the last run's score beats it.
		if (Score.ScoreValue > PlayerPrefs.GetInt("Score")) 
		{
			PlayerPrefs.SetInt("Score", Score.ScoreValue);
			HighScoreText.text = " " + PlayerPrefs.GetInt("Score").ToString();
			
		}
		
		// Shows the stored bike's mesh, so a return to the garage matches the chosen bike's info.
		for (int i = 0; i <= BIKEMeshObjs.Length - 1; i++)
		{
			BIKEMeshObjs[i].SetActive(i == BIKEIndex);
		}
			
		if (BIKEIndex == 0)
		{
			Infromationfirst.SetActive (true);
			InfromationSecond.SetActive (false);
			
			Imagefirst.SetActive (true);
			Imagesecond.SetActive (false);
			Imagethird.SetActive (false);
			
			StartBuuton.SetActive (true);
			lockedButon.SetActive (false);
		}
	}
	///<summary>
	///control the variety of controls
	///</summary>
	void Update ()
	{
		HighScoreText.text = " " + PlayerPrefs.GetInt("Score").ToString();
		
		if (BIKEIndex == 0)
		{
			Infromationfirst.SetActive (true);
			InfromationSecond.SetActive (false);
			InfromationThird.SetActive (false);
			
			Imagefirst.SetActive (true);
			Imagesecond.SetActive (false);
			Imagethird.SetActive (false);
			
			StartBuuton.SetActive (true);
			lockedButon.SetActive (false);
		}
		
		if (BIKEIndex == 1)
		{
			Infromationfirst.SetActive (false);
			InfromationThird.SetActive (false);
			
			Imagefirst.SetActive (false);
			Imagethird.SetActive (false);
			
			// Bike 1 unlocks at a saved best of 3000 or more; below that, for example at 2999, its
			// info still shows but the locked button replaces start.
			if(PlayerPrefs.GetInt("Score") >= 3000)
			{
				Infromationfirst.SetActive (false);
				InfromationSecond.SetActive (true);
				Imagefirst.SetActive (false);
				Imagesecond.SetActive (true);
				StartBuuton.SetActive (true);
				lockedButon.SetActive (false);
			}
			
			else
			{
				Infromationfirst.SetActive (false);
				InfromationSecond.SetActive (true);
				Imagefirst.SetActive (false);
				Imagesecond.SetActive (true);
				StartBuuton.SetActive (false);
				lockedButon.SetActive (true);
			}
		}
		
		if (BIKEIndex == 2)
		{
			Infromationfirst.SetActive (false);
			InfromationSecond.SetActive (false);
			
			Imagefirst.SetActive (false);
			Imagesecond.SetActive (false);
			
			// Bike 2 likewise needs a saved best of 5000 or more.
			if(PlayerPrefs.GetInt("Score") >= 5000)
			{
				Infromationfirst.SetActive (false);
				InfromationThird.SetActive (true);
				Imagefirst.SetActive (false);
				Imagethird.SetActive (true);
				StartBuuton.SetActive (true);
				lockedButon.SetActive (false);
			}
			
			else
			{
				Infromationfirst.SetActive (false);
				InfromationThird.SetActive (true);
				Imagefirst.SetActive (false);
				Imagethird.SetActive (true);
				StartBuuton.SetActive (false);
				lockedButon.SetActive (true);
			}
		}
	}
	///<summary>
	///show the next BIKEs
	///</summary>
	public void showNextBIKE()
	{
		BIKEIndex++;
		
		// Wraps forward: with three meshes, index 2 advances to 0.
		if (BIKEIndex > BIKEMeshObjs.Length - 1)
			BIKEIndex = 0; 
		
		for (int i = 0; i <= BIKEMeshObjs.Length - 1; i++)
		{
			BIKEMeshObjs[i].SetActive(false);
		}
		BIKEMeshObjs[BIKEIndex].SetActive(true);
	}
	///<summary>
	///show the previous BIKEs button
	///</summary>
	public void showPreviousBIKE()
	{
		BIKEIndex--;
		
		// Wraps backward: index 0 steps back to Length-1.
		if (BIKEIndex < 0)
			BIKEIndex = BIKEMeshObjs.Length - 1; 
		
		for (int i = 0; i <= BIKEMeshObjs.Length - 1; i++)
		{
			BIKEMeshObjs[i].SetActive(false);
		}
		BIKEMeshObjs[BIKEIndex].SetActive(true);
	}
	public void PalyButton()
	{
		Application.LoadLevel("LevelSelection");
	}
	public void BackButton()
	{
		Application.LoadLevel("MainMenu");
		
	}
}
