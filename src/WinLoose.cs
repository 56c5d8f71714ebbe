/*
 * Runs the result screen after a level. It pays gold for the level in mikeOption[1] and saves the
 * new total through ES2. It shows win or loss objects and text from the win flag of the "Ads"
 * object, and offers buttons to open a URL, return to the shop or load a level.
 */
using UnityEngine;
using UnityEngine.UI;

public class WinLoose : MonoBehaviour
{
    int mikeGold;
    int[] mikeOption;
    public Text[] texts;
    public GameObject[] objects;

    AudioSource sounder;

    void Start ()
    {
        mikeGold = ES2.Load<int>("mikeGold");
        mikeOption = ES2.LoadArray<int>("mikeOption");
        // Random.Range with int arguments excludes its upper bound, so this turns on objects[2] or
        // objects[3].
        objects[Random.Range(2,4)].SetActive(true);

        Ads adsScript = GameObject.Find("Ads").GetComponent<Ads>();
        adsScript.character.SetActive(false);
        adsScript.PlusPlayTimes(); //++
        sounder = GetComponent<AudioSource>();

        // The reward is the level index plus one, tripled on a win. Level 4 gives 5 * 3 = 15 gold
        // when won and 5 when lost.
        float plusMoney = mikeOption[1] + 1;
        if (adsScript.win)
        {
            plusMoney *= 3;
            if (mikeOption[1] == 11)
                objects[1].SetActive(true);
            else
                objects[0].SetActive(true);
        }
        else
        {
            texts[2].text = "YOU LOOSE";
            objects[1].SetActive(true);
        }

        mikeGold += (int)plusMoney;
        texts[0].text = "MONEY BONUS " + (int)plusMoney + "$";
        texts[1].text = "TOTAL MONEY " + mikeGold + "$";

        ES2.Save(mikeGold, "mikeGold");
    }
    void Update ()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
            Application.LoadLevel("1Shop");
    }

    public void MoreGames (string s)
    {
        Application.OpenURL(s);
    }
    public void GoShop ()
    {
        sounder.Play();
        Application.LoadLevel("1Shop");
    }
    public void GoLevel (int i)
    {
        sounder.Play();
        // The offset is added to the saved level and stored before the load, so i = 1 from level 3
        // saves 4 and loads "Level4".
        mikeOption[1] += i;
        ES2.Save(mikeOption, "mikeOption");
        Application.LoadLevel("Level" + mikeOption[1]);
    }
}
