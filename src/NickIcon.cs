/*
 * Passes a click on this icon to the name window's ChangeIcon with _id.
 */
using UnityEngine;

public class NickIcon : MonoBehaviour {
	
	public int _id;
	
	public GameObject chooseIcon;
	
	void OnEnable(){
		
	}
	
	public void ChangeIcon(){
		UIController.Instance.m_NameWindow.ChangeIcon(_id);
	}
}
