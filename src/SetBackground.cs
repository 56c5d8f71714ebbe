/*
 * Picks one of sprites 0 to 2 at random and shows it on both renderers.
 */
using UnityEngine;

public class SetBackground : MonoBehaviour {

    public Sprite[] sprites;
    public SpriteRenderer[] rndrs;
	
	void Start ()
    {
        int i = Random.Range(0, 3);
        rndrs[0].sprite = sprites[i];
        rndrs[1].sprite = sprites[i];
	}
}
