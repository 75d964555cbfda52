using UnityEngine;

// The pro build's main menu, on the main camera: lists the games, starts one, and takes the back key's return.
public class MenuPuzzle6 : MonoBehaviour 
{
	public GameObject[]			games;
	public GUIStyle				style;
	
	private bool				showMenu = true;
	
	void OnGUI () 
	{
		if ( showMenu )
		{
			float h1 = Screen.height * 0.07f;
			for(int i=0;i<games.Length;i++)
			{
				MenuGame menu = games[i].GetComponent<MenuGame>();
				if ( GUI.Button(new Rect(Screen.width*0.1f, h1*(2+i*1.5f), Screen.width*0.8f, h1), Data.gName[menu.gameID], style) )
				{
					showMenu = false;
					Data.gameID = menu.gameID;
					games[i].SetActive(true);
					menu.Init();
				}
			}
		}
	}
	
	public void	ShowMainMenu()
	{
		for(int i=0;i<games.Length;i++)
		{
			games[i].SetActive(false);
		}
		showMenu = true;
	}
}
