using UnityEngine;

// One of the bundle's other games, named in MenuGame's switch; its rules are not in this source.
public class GameUltranon : GameTemplate 
{
}
