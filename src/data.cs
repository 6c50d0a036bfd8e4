/*
 * At start, reads the device identifier, model and system language, posts them as a form to a
 * stats endpoint, prints them, and logs the server's reply or error once the request finishes.
 */
using UnityEngine;
using System.Collections;

public class data : MonoBehaviour 
{
	
	void Start() 
	{
		string imei = SystemInfo.deviceUniqueIdentifier;
		string phoneModel = SystemInfo.deviceModel;
		string country = Application.systemLanguage.ToString();


		string url = "https://stats.example/inzynierka/insert.php";
		WWWForm form = new WWWForm();
		form.AddField("imei", imei);
		form.AddField("phoneModel", phoneModel);
		form.AddField("email",imei);
		form.AddField("packageName","com.dravitra.game");
		form.AddField("country", country);
		form.AddField("referal", string.Empty);
		WWW www = new WWW(url, form);
		
		
		print("imei: "+imei);
		print("country: "+country);
		print("phone model: "+phoneModel);
		
		StartCoroutine(WaitForRequest(www));
	}
	IEnumerator WaitForRequest(WWW www)
	{
		// Yielding the WWW object resumes this coroutine only after the request completes.
		yield return www;
		
		// check for errors
		if (www.error == null)
		{
			Debug.Log("WWW Ok!: " + www.data);
		} 
		else {
			Debug.Log("WWW Error: "+ www.error);
		}    
	}
	
	
}
