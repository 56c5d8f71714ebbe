/*
 * Maps a skill id from 1 to 50 to two values that HudManager reads: a cooldown in seconds and a
 * random base damage. HudManager.Start turns each equipped skill's cooldown into an animator
 * speed, and SendDamage multiplies the base damage by the hero's attack factor. Neither lookup
 * keeps any state, though damage draws from Unity's shared random generator. Ids outside each
 * table fall back to a default value.
 */
using UnityEngine;

public class Damager : MonoBehaviour{

	/// <summary>
	/// Returns the cooldown in seconds for skill id i. HudManager sets the slot's cooldown overlay
	/// animator speed to 1 divided by this value, so id 1 at 7.1 gives a speed of about 0.141. Ids
	/// 17, 18, 19, 29, 30 and 31 all return 60, and any id not listed, 0 included, returns 10.
	/// </summary>
	public float GetCooldownTime (int i)
	{
		switch (i)
		{
		case 1:
			return 7.1f;
		case 2:
			return 11.2f;
		case 3:
			return 16.8f;
		case 4:
			return 25.2f;
		case 5:
			return 8.0f;
		case 6:
			return 13.4f;
		case 7:
			return 17.2f;
		case 8:
			return 21.6f;
		case 9:
			return 8.4f;
		case 10:
			return 11.6f;
		case 11:
			return 18.8f;
		case 12:
			return 25.2f;
		case 13:
			return 7.8f;
		case 14:
			return 10.4f;
		case 15:
			return 18.4f;
		case 16:
			return 26.8f;
		case 17:
			return 60f;
		case 18:
			return 60f;
		case 19:
			return 60f;
		case 20:
			return 10.2f;
		case 21:
			return 26.8f;
		case 22:
			return 33.2f;
		case 23:
			return 20.1f;
		case 24:
			return 26.8f;
		case 25:
			return 68.2f;
		case 26:
			return 36f;
		case 27:
			return 23.2f;
		case 28:
			return 33.2f;
		case 29:
			return 60f;
		case 30:
			// This is an integer literal that converts to 60f, the same value as the neighbouring
			// cases.
			return 60;
		case 31:
			return 60f;
		case 32:
			return 33f;
		case 33:
			return 50.2f;
		case 34:
			return 34.6f;
		case 35:
			return 48f;
		case 36:
			return 35f;
		case 37:
			return 49.9f;
		case 38:
			return 42.8f;
		case 39:
			return 23.4f;
		case 40:
			return 28.2f;
		case 41:
			return 20.2f;
		case 42:
			return 23.4f;
		case 43:
			return 49.8f;
		case 44:
			return 31.8f;
		case 45:
			return 33.4f;
		case 46:
			return 55f;
		case 47:
			return 38.2f;
		case 48:
			return 55f;
		case 49:
			return 68.2f;
		case 50:
			return 71.8f;
		default:
			return 10.0f;
		}
	}

	/// <summary>
	/// Returns a random base damage for skill id i. Random.Range with int arguments excludes the
	/// upper bound, and the division is integer division, so case 1 draws 16 to 29 and halves it to
	/// 8 through 14 before the result widens to float. Ids 17 to 19 and 29 to 31 have no case and
	/// would get 100, but SendDamage returns before calling this for those ids.
	/// </summary>
	public float GetHeroDamage (int i)
	{
		switch (i)
		{
		case 1:
			return Random.Range (16, 30) / 2;
		case 2:
			return Random.Range(36,60) / 1;
		case 3:
			return Random.Range(80, 120) / 2;
		case 4:
			return Random.Range(150, 225) / 9;
		case 5:
			return Random.Range(20, 33) / 2;
		case 6:
			return Random.Range(40, 60) / 3;
		case 7:
			return Random.Range(84, 127) / 4;
		case 8:
			return Random.Range(153, 235) / 4;
		case 9:
			return Random.Range(28, 40) / 1;
		case 10:
			return Random.Range(44, 72) / 3;
		case 11:
			return Random.Range(88, 140) / 1;
		case 12:
			return Random.Range(160, 240) / 5;
		case 13:
			return Random.Range(30, 46) / 7;
		case 14:
			return Random.Range(52, 76) / 9;
		case 15:
			return Random.Range(90, 135) / 3;
		case 16:
			return Random.Range (180,270) / 3;
		case 20:
			return Random.Range (30, 40) / 4;
		case 21:
			return Random.Range (90,135) / 2;
		case 22:
			return Random.Range (290,435) / 2;
		case 23:
			return Random.Range (56, 96) / 1;
		case 24:
			return Random.Range (110, 165) / 2;
		case 25:
			return Random.Range (300, 600) / 3;
		case 26:
			return Random.Range (60, 120) / 7;
		case 27:
			return Random.Range (115, 190) / 6;
		case 28:
			return Random.Range (380, 570) / 4;
		case 32:
			return Random.Range (440, 660) / 2;
		case 33:
			return Random.Range (550, 825) / 5;
		case 34:
			return Random.Range (340, 720) / 1;
		case 35:
			return Random.Range (590, 885) / 1;
		case 36:
			return Random.Range (450, 675) / 1;
		case 37:
			return Random.Range (600, 900) / 1;
		case 38:
			return Random.Range (602, 774) / 3;
		case 39:
			return Random.Range (52, 98) / 4;
		case 40:
			return Random.Range (42, 84) / 1;
		case 41:
			return Random.Range (70, 112) / 1;
		case 42:
			return Random.Range (90, 135) / 6;
		case 43:
			return Random.Range (112, 448) / 3;
		case 44:
			return Random.Range (141, 282) / 3;
		case 45:
			return Random.Range (200, 350) / 1;
		case 46:
			return Random.Range (400, 600) / 4;
		case 47:
			return Random.Range (468, 598) / 1;
		case 48:
			return Random.Range (616, 980) / 7;
		case 49:
			return Random.Range (732,1037) / 6;
		case 50:
			return Random.Range (810,1080) / 6;
		default:
			return 100.0f;
		}
	}
}
