/*
 * Mouse entering reloads the current scene and mouse exit loads "menu", both at normal time scale.
 */
using UnityEngine;
public class RetryMenu : MonoBehaviour {
	GameObject skrypt;
	public void OnMouseEnter()
	{
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);


			}
	public void OnMouseExit()
	{
		Time.timeScale = 1;
		Application.LoadLevel ("menu");
	}
}
