/*
 * Plain data holder pairing a level index with its name.
 */
using UnityEngine;

public class LevelManager{

	public int index{get;set;}
	public string name{get;set;}
}
