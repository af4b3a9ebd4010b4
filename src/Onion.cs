/*
 * Adds nothing to Vegitables; its Start and Update bodies are empty.
 */
using UnityEngine;
using DG.Tweening;

public class Onion : Vegitables{

	void  Start () {

	}
	
	void  Update () {
	
	}
}
