/*
 * Two enums: which mode the game runs in, and how a round ended.
 */
using UnityEngine;

public enum GameMode
{
	FreeMode,
	CareerMode
}

public enum GameOverState{
	success,
	fail,
	timeUp,
	crashed,
}
