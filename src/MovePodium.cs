/*
 * Same drag-to-spin scheme as MoveCam, but turns podium about its local Z axis with inverted
 * horizontal input and idles at 0.5 degrees per frame.
 */
using UnityEngine;
using System.Collections;

public class MovePodium : MonoBehaviour {
	
	public GameObject cam;
	public GameObject podium;
	
	/// <summary>
	/// Drag input is multiplied by 1 + sensitivity, here 6.
	/// </summary>
	private float sensitivity = 5f;
	float X;
	float Y;

	private bool _isPress;
	
	private float maxDelta = 10f;
	private float y1;
	private float offsetY;
	 
	float timer = 0;
	
	private float x;
	private float y;
	
	private bool canMove;
	
	void OnPress (bool isPress){
		
		if (isPress) { 
			_isPress = true;
			StopCoroutine(Delay());
			StartCoroutine(Delay());
		} else {
			offsetY = podium.transform.localEulerAngles.y;
			y1 = Y;
			
			maxDelta = Y;
			
			_isPress = false;
		}
	}
	
	IEnumerator Delay(){
		yield return new WaitForSeconds(0.1f);
		canMove = true;
	}
	
	void Update(){
		
		if (canMove){
			if (_isPress){
				
				// X input is negated, so the same drag turns the podium the opposite way to
				// MoveCam's camera.
				x = filtr_up(-Input.GetAxis("Mouse X") * (1 + sensitivity));
				y = filtr_up(Input.GetAxis("Mouse Y") * (1 + sensitivity));
				
			} else {
				
				x = filtr_down(x);
				y = filtr_down(y);
				
			}
		}
		
		if (!_isPress){
			timer += Time.deltaTime;
		} else {
			timer = 0f;
		}
		
		if (timer > 1f){
			// After one idle second, Lerp clamps its factor, so frames of 0.01 s or longer give a
			// fixed 0.5 degrees per frame.
			x = Mathf.Lerp(0f, 0.5f, Time.deltaTime * 100);
		}
		
		podium.transform.Rotate(0f, 0f,x);
		
	}
	
	private float filtr_up 	(float number){
		return Mathf.Lerp(0, number , Time.deltaTime * 10);
	}
	
	private float filtr_down(float number){
		return Mathf.Lerp(number, 0, Time.deltaTime * 2);
	}
}
