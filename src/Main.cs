/*
 * Seeds default save data on the first run, then applies the saved sound setting and handles the
 * menu buttons.
 */
using UnityEngine;

public class Main : MonoBehaviour {

    // MAIN MANAGER
    private int[] mikeOption;
    public GameObject[] soundIcons;

    private void Start ()
	{
        if (!ES2.Exists("mikeStat")) // FIRST RUN OF THIS GAME; AT ALL :D 
        {
            // Stats 0 to 4 start at level 1, and slots 5 to 11 equip skills 1, 5, 9, 13, 20 and
            // 39. The last slot stays 0, which hides its battle button.
            ES2.Save<int>(new int[] { 1, 1, 1, 1, 1, 1, 5, 9, 13, 20, 39, 0 }, "mikeStat");
            ES2.Save<int>(0, "mikeGold");
            ES2.Save<int>(new int[] { 0, 0, 1 }, "mikeOption");
            ES2.Save<int>(new int[44], "mikeSkill");
            ES2.Save<int>(new int[15], "mikeArchi");
        }
        mikeOption = ES2.LoadArray<int>("mikeOption");
        // mikeOption[2] holds 0 or 1 and sets the volume directly; SetSoundIcon then shows the
        // matching icon.
        AudioListener.volume = mikeOption[2];
        SetSoundIcon();
        if (mikeOption[0] > 0)
        {
            GameObject.Find("Ads").GetComponent<Ads>().PlusPlayTimes(); // ADS CALCULATION
        }
	}

    public void GoShop ()
    {
        GetComponent<AudioSource>().Play();
        Application.LoadLevel("1Shop");
    }

    public void OpenUrl (string s)
    {
        Application.OpenURL(s);
    }

    public void ExitGame ()
    {
        Application.Quit();
    }

    public void ChangeSound ()
    {
        AudioListener.volume = (AudioListener.volume == 0) ? 1 : 0;
        mikeOption[2] = (int)AudioListener.volume;
        ES2.Save<int>(mikeOption, "mikeOption");
        SetSoundIcon();
    }

    private void SetSoundIcon()
    {
        bool b = (AudioListener.volume == 0);
        soundIcons[0].SetActive(!b);
        soundIcons[1].SetActive(b);
    }
}
