/*
 * Sets up the gameplay scene for the bike chosen on the selection screen and handles pausing.
 * Start reads BIKESelection.BIKEIndex to enable the matching bike and its camera and hide the
 * others. Update keeps audio paused unless sound is on and time runs at normal speed. Escape or
 * the pause button calls EscapeButton, which flips the static onoff flag between freezing time
 * with the pause panel shown and resuming with the controls restored.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarInstianate : MonoBehaviour
{
	public GameObject playerBIKEs1;
	public GameObject playerBIKEs2;
	public GameObject playerBIKEs3;
	
	public GameObject camera1;
	public GameObject camera2;
	public GameObject camera3;
	
	public GameObject PausePanel;
	public GameObject PauseButton;
	
	public Image GasPadel;
	public Image BrakeAndReverse;
	public Image HandBrake;
	
	public static bool onoff = false;
	
	public GameObject ScoreText;
	Text scoreLabel;

	///<summary>
	///Works for initialization
	///</summary>
	void Start ()
	{
		
		// The flag is static, so it is reset here to keep a paused state from carrying into a new
		// scene load.
		onoff = false;
		scoreLabel = ScoreText.GetComponent<Text> ();
		
		if (PlayerPrefs.GetInt("Sound") == 1 && Time.timeScale == 1f)
			AudioListener.pause = false;
		
		else
			AudioListener.pause =true;
		
			if  (BIKESelection.BIKEIndex == 0)
			{
				playerBIKEs1.SetActive(true);
				
				//Player Camera
				camera1.SetActive(true);
				
				camera2.SetActive(false);
				camera3.SetActive(false);
				
				playerBIKEs2.SetActive(false);
				playerBIKEs3.SetActive(false);
			}
			
			if(BIKESelection.BIKEIndex == 1)
			{
				playerBIKEs2.SetActive(true);
				playerBIKEs1.SetActive(false);
				
				camera1.SetActive(false);
				
				//Player Camera
				camera2.SetActive(true);
				
				camera3.SetActive(false);
				playerBIKEs3.SetActive(false);
			}
			
			if(BIKESelection.BIKEIndex == 2)
			{
				playerBIKEs3.SetActive(true);
				playerBIKEs2.SetActive(false);
				playerBIKEs1.SetActive(false);
				
				camera1.SetActive(false);
				camera2.SetActive(false);
				
				//Player Camera
				camera3.SetActive(true);
				
				}
	}
	
	
	//Press Keyboard Key ESC for Game Pause;
	
	void Update ()
	{		
		// Checked every frame so that pausing with timeScale 0 also silences audio, and resuming
		// restores it.
		if (PlayerPrefs.GetInt("Sound") == 1 && Time.timeScale == 1f)
			AudioListener.pause = false;
		
		else
			AudioListener.pause =true;
		
		
		if (Input.GetKeyDown(KeyCode.Escape)){
			EscapeButton();
		}
	}
	
	
	///<summary>
	///Using for pause screen
	///</summary>
	public void EscapeButton(){
		// A false onoff means the game is running: pause by hiding the pedals and score and
		// showing the panel and ads.
		if(onoff == false){
			Time.timeScale = 0f;
		
			GasPadel.color = new Color (0, 0, 0, 0);
			GasPadel.enabled = false;
			
			BrakeAndReverse.color = new Color (0, 0, 0, 0);
			BrakeAndReverse.enabled = false;
			
			
			scoreLabel.color = new Color (0, 0, 0, 0);
			PausePanel.SetActive(true);
			PauseButton.SetActive(false);
			onoff = true;
			
			AdsManager.Instance.ShowBanner();
			AdsManager.Instance.ShowHeyzapInterstitial();
		}
		else{
			// Resuming undoes each pause step and hides the banner.
			Time.timeScale = 1f;
			
			GasPadel.color = new Color (255, 255, 255, 255);
			GasPadel.enabled = true;
			
			BrakeAndReverse.color = new Color (255, 255, 255, 255);
			BrakeAndReverse.enabled = true;
			
			scoreLabel.color = new Color (255, 255, 255, 255);
			PausePanel.SetActive(false);
			PauseButton.SetActive(true);
			onoff = false;
			
			AdsManager.Instance.HideBanner();
		}
	}
}
