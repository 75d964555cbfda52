using UnityEngine;

// The part of a game that MenuGame drives; each game script overrides it.
public class GameTemplate : MonoBehaviour 
{
	public virtual	void	Show( bool para )
	{
	}
	public virtual	void	StartInit( int para, float startPos2 )
	{
	}
	public virtual	void	StartGame()
	{
	}
	public virtual	void	StopGame()
	{
	}
}
