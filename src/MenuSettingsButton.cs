/*
 * Toggles a settings menu by switching CanvasGroup visibility on scene objects found by name.
 * Opening shows PanelMenu and hides PanelButtons and a fully visible PanelGame; closing hides
 * PanelMenu and then goes through OnClickMenu to show PanelButtons again.
 */
using UnityEngine;

public class MenuSettingsButton : MonoBehaviour
{
	private GameObject panel;
	private GameObject panel2;
	/// <summary>
	/// Static, so every instance of this button reads and writes the same open state.
	/// </summary>
	private static bool settingsOpen=false;
	public void OnClickSettings()
	{
		if(settingsOpen==false)
		{
			panel=GameObject.Find("PanelMenu");
			// Alpha, blocksRaycasts and interactable change together so the panel is both shown
			// and clickable.
			panel.GetComponent<CanvasGroup>().alpha = 1f;
			panel.GetComponent<CanvasGroup>().blocksRaycasts = true;
			panel.GetComponent<CanvasGroup>().interactable = true;
			settingsOpen=true;
			
			panel2=GameObject.Find("PanelButtons");
			panel2.GetComponent<CanvasGroup>().alpha = 0f;
			panel2.GetComponent<CanvasGroup>().blocksRaycasts = false;
			panel2.GetComponent<CanvasGroup>().interactable = false;
			// The check lets scenes without PanelGame still open the menu.
			panel2 = GameObject.Find("PanelGame");
			if (panel2!=null)
			{
			// Only a fully shown game panel is hidden, and closing does not show it again.
			if (panel2.GetComponent<CanvasGroup>().alpha == 1f)
				{panel2.GetComponent<CanvasGroup>().alpha = 0f;
				panel2.GetComponent<CanvasGroup>().blocksRaycasts = false;
				panel2.GetComponent<CanvasGroup>().interactable = false;}
			}
		}
		else if (settingsOpen==true)
		{
			// Closing hides PanelMenu and shows PanelButtons again, as OnClickMenu does.
			panel=GameObject.Find("PanelMenu");
			panel.GetComponent<CanvasGroup>().alpha = 0f;
			panel.GetComponent<CanvasGroup>().blocksRaycasts = false;
			panel.GetComponent<CanvasGroup>().interactable = false;
			settingsOpen=false;
			OnClickMenu();
		}
	}
	
	/// <summary>
	/// Clears settingsOpen too, so the next settings click opens the menu again.
	/// </summary>
	public void OnClickMenu()
	{
		settingsOpen=false;
		panel=GameObject.Find("PanelMenu");
		panel.GetComponent<CanvasGroup>().alpha = 0f;
		panel.GetComponent<CanvasGroup>().blocksRaycasts = false;
		panel.GetComponent<CanvasGroup>().interactable = false;
		
			panel2=GameObject.Find("PanelButtons");
			panel2.GetComponent<CanvasGroup>().alpha = 1f;
			panel2.GetComponent<CanvasGroup>().blocksRaycasts = true;
			panel2.GetComponent<CanvasGroup>().interactable = true;
	}
}
