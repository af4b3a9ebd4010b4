/*
 * Adds nothing to Vegitables; its Start and Update do nothing.
 */
using UnityEngine;
using DG.Tweening;

public class SladLeaf : Vegitables{

	void  Start () {

	}
	
	void  Update () {
	
	}
}
