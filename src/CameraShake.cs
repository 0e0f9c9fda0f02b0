/*
 * Shakes the camera while the static isShake flag is set: each frame while shakeDuration lasts,
 * the camera is offset randomly around the position saved in OnEnable, then it is put back and the
 * game is frozen with timeScale 0.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;



public class CameraShake : MonoBehaviour
{
	public static bool isShake = false;
	
	public Transform camTransform;	
	public float shakeDuration;	
	public float shakeAmount = 0.7f;
	public float decreaseFactor = 1;
	
	public GameObject LevelFail;
	
	private int fail;
	private Vector3 originalPos;
	
	///<summary>
	///initialize the variety of control.
	///</summary>
	void Awake()
	{
		if (camTransform == null)
			camTransform = GetComponent(typeof(Transform)) as Transform;
	}
	
	///<summary>
	///save the original position of Camera.
	///</summary>
	void OnEnable()
	{
		originalPos = camTransform.localPosition;
	}
	
	void Update()
	{
		if (isShake == true) 
		{
			Shake();
			StartCoroutine("ShakeTime");
		}	
		
	}
	
	IEnumerator ShakeTime()
	{
		while(true)
		{
			yield return null;
		}
	}
	///<summary>
	///Shake duration.
	///</summary>
	void Shake()
	{
		
		if (shakeDuration > 0)
		{
			camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;			
			// Duration drains by deltaTime times decreaseFactor, so 0.5 lasts about half a second
			// at factor 1.
			shakeDuration -= Time.deltaTime * decreaseFactor;
			
		} 
		else 
		{
			isShake = false;
			shakeDuration = 0f;
			camTransform.localPosition = originalPos;
			
			Time.timeScale = 0f;
		}	
	}	
}
