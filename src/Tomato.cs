/*
 * A Vegitables with an empty Start and Update, adding nothing.
 */
using UnityEngine;
using DG.Tweening;

public class Tomato : Vegitables{

	void  Start () {

	}
	
	void  Update () {
	
	}
}
