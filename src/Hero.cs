using UnityEngine;

/// <summary>
/// Relays animation events from the hero to the HUD, which applies the hero's skill to the enemy.
/// </summary>
public class Hero : MonoBehaviour {

	private HudManager hudder;
	public Transform cam;

	private void OnEnable ()
	{
		// Looked up in OnEnable so the reference is set again each time the character is
		// re-enabled.
		hudder = GameObject.Find ("GameHud").GetComponent<HudManager> ();
	}

    public void Damage ()
	{
		hudder.SendDamage ();
	}

    /// <summary>
    /// Called at the end of a skill clip: the next skill button may be used.
    /// </summary>
    public void FinishAttack ()
    {
        hudder.fighting = false;
        GetComponent<Animator>().SetInteger("Skill", 0);
    }

    /// <summary>
    /// Resets the camera to a fixed local offset from the character.
    /// </summary>
    public void SetCameraPos()
    {
        cam.transform.localPosition = new Vector3(2.71f, 2.75f, -10.0f);
    }
}
