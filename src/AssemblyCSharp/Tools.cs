using UnityEngine;


namespace AssemblyCSharp
{
	/// <summary>
	/// Static helpers that hide or show a UI panel through its CanvasGroup. Each returns false when
	/// the panel is null or not found.
	/// </summary>
	public class  Tools
	{
		
		public Tools(){} 
		
		public static bool hidePanel (CanvasGroup panel)
		{
			if(panel != null)
			{
				// Alpha alone only hides the panel. Turning off interactable and blocksRaycasts
				// also lets clicks reach what lies underneath.
				panel.alpha = 0;
				panel.interactable = false;
				panel.blocksRaycasts = false;
				return true;
			} else return false;
		}
		
		public static bool showPanel (CanvasGroup panel)
		{
			if(panel != null)
			{
				panel.alpha = 1;
				panel.interactable = true;
				panel.blocksRaycasts = true;
				return true;
			} else return false;
		}
		
		public static bool hidePanel (string panelName)
		{
			// Find returns only active objects and takes the first match by name, so panel names
			// must be unique.
			GameObject panelGo = GameObject.Find(panelName); // getting game object (panel)
			
			if (panelGo != null) 
			{ // checking if object found
				// The found object must carry a CanvasGroup.
				CanvasGroup panelCG = panelGo.GetComponent<CanvasGroup>(); // getting component CanvasGroup from panel that we found before
				panelCG.alpha = 0; // set panel as invisible
				panelCG.interactable = false; // off interactions for panel (no have sense for invisible object but some may be useful)
				panelCG.blocksRaycasts = false; // off raycasting for panel (no have sense for invisible object but some may be useful)
				return true;
			} else return false;
		}
		
		public static bool showPanel (string panelName)
		{
			
			GameObject panelGo = GameObject.Find(panelName);

			if (panelGo != null) 
			{
				CanvasGroup panelCG = panelGo.GetComponent<CanvasGroup>();
				panelCG.alpha = 1; // set panel as visible                                        
				panelCG.interactable = true; // you may interact with panel
				panelCG.blocksRaycasts = true; // panel may receive raycasting messages
				return true;
			} else return false;
		}
		
		public static bool hidePanel (GameObject panelGO)
		{
			if(panelGO != null)
			{
				
				CanvasGroup panelCG = panelGO.GetComponent<CanvasGroup>();
				panelCG.alpha = 0;
				panelCG.interactable = false;
				panelCG.blocksRaycasts = false;
				return true;
			} else return false;
		}
		
		public static bool showPanel (GameObject panelGO)
		{
			if(panelGO != null)
			{
				
				CanvasGroup panelCG = panelGO.GetComponent<CanvasGroup>();
				panelCG.alpha = 1;
				panelCG.interactable = true;
				panelCG.blocksRaycasts = true;
				return true;
			} else return false;
		}
	}
}
