/*
 * Shows a victim selection screen where one of twelve victim objects is active at a time, chosen
 * by mikeOption[1] loaded through ES2, with its name, health, attack and speed written to four
 * text fields. Arrow buttons step the selection, Escape returns to the 1Shop scene, and GoLevel
 * saves the array and loads the scene for the chosen victim.
 */
using UnityEngine;
using UnityEngine.UI;

public class Victims : MonoBehaviour
{
    int[] mikeOption;

    public Text[] textes;
    public GameObject[] victims;
    public Button[] arrows;

    void Start ()
    {
        mikeOption = ES2.LoadArray<int>("mikeOption");
        // A step of 0 only redisplays the saved selection without moving it.
        SetMiddle(0);
    }
    void Update ()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
            Application.LoadLevel("1Shop");
    }

    public void SetMiddle (int i)
    {
        victims[mikeOption[1]].SetActive(false);
        mikeOption[1] += i;
        victims[mikeOption[1]].SetActive(true);
        // victims[12] is an extra object shown only while mikeOption[0] is greater than the
        // selection. arrows[2] is usable only while the selection does not exceed mikeOption[0].
        victims[12].SetActive(mikeOption[0] > mikeOption[1]);

        arrows[2].interactable = mikeOption[0] >= mikeOption[1];
        // Disabling arrows[0] at 0 and arrows[1] at 11 keeps steps of one inside victims 0 to 11.
        // For example, a step of +1 from 10 gives 11 and disables arrows[1].
        arrows[0].interactable = mikeOption[1] != 0;
        arrows[1].interactable = mikeOption[1] != 11;

        // The cases cover 0 to 11 only; any other value leaves the text fields unchanged.
        switch(mikeOption[1])
        {
            case 0 : SetTextFields("TRAINING"   , "350"   , "0-0"    , "NEVER" );  break;
            case 1 : SetTextFields("DAREDEVIL"  , "700"   , "43-63"  , "NORMAL");  break;
            case 2 : SetTextFields("NOSFERATU"  , "2500"  , "51-71"  , "NORMAL");  break;
            case 3 : SetTextFields("TEMPLAR"    , "5500"  , "78-108" , "SLOW"  );  break;
            case 4 : SetTextFields("BAT"        , "12000" , "70-98"  , "NORMAL");  break;
            case 5 : SetTextFields("DANTE"      , "15000" , "66-90"  , "FAST"  );  break;
            case 6 : SetTextFields("GHOST"      , "20000" , "96-132" , "NORMAL");  break;
            case 7 : SetTextFields("WEREWOLF"   , "35000" , "101-137", "FAST"  );  break;
            case 8 : SetTextFields("ZOMBIE"     , "50000" , "148-267", "NORMAL");  break;
            case 9 : SetTextFields("KNIGHT"     , "65000" , "169-320", "NORMAL");  break;
            case 10: SetTextFields("BLACK WITCH", "80000" , "227-481", "SLOW"  );  break;
            case 11: SetTextFields("DARK LORD"  , "100000", "168-392", "FAST"  );  break;
        }
    }
    void SetTextFields (string name, string health, string attack, string speed)
    {
        textes[0].text = name;
        textes[1].text = health;
        textes[2].text = attack;
        textes[3].text = speed;
    }
    public void GoLevel ()
    { 
        GetComponent<AudioSource>().Play();
        // The selection is saved before the scene changes, so the next scene reads the same
        // mikeOption.
        ES2.Save(mikeOption, "mikeOption");
        // A selection of 5 loads the scene "Level5".
        Application.LoadLevel("Level" + mikeOption[1]);
    }
}
