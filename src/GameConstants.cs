/*
 * Public static fields keep game-wide values shared across scripts and scene loads.
 */
using UnityEngine;

public static class GameConstants
{
	public static int enviormentNo=1;
	public static bool animalPicked = false;
	public static bool soomlaInit=false;	
}
