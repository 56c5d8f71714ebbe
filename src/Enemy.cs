/*
 * Forwards Damage calls to the HudManager on the GameHud object, which is looked up once in Start.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {

	private HudManager hudder;

	private void Start ()
	{
		hudder = GameObject.Find ("GameHud").GetComponent<HudManager> ();
	}

	public void Damage ()
	{
		hudder.TakeDamage ();
	}
}
