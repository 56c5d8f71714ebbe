/*
 * Runs one battle between the saved hero and an enemy, from loading saved progress to handing off
 * to the result scene. Start reads the saved arrays through ES2, sets health and skill buttons,
 * and starts the EnemyAttacker loop. Using a skill runs ClickedButton, then Hero.Damage calls
 * SendDamage, then Hero.FinishAttack clears fighting. Enemy.Damage calls TakeDamage. Both health
 * totals live here, and GameFinished sets gameFinished so that later hits, pauses and clicks are
 * ignored.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class HudManager : MonoBehaviour {

    public Animator heroDamageAnim;
    public Text heroDamageText;
    public Animator enemyDamageAnim;
    public Text enemyDamageText;
    [Header("ENEMY")]
    public int enemyStartingHealth;
    private int enemyCurrentHealth;
    public Vector2 enemyAttack;
    public float enemyAttackTimer;
    [Header("HUD")]
    public Button[] skillButtons;
    public Sprite[] skillSprites;
    public GameObject[] cooldowns;
    public Image[] sliders;
    public Text[] texts;
    public GameObject[] soundIcons;
    [Header("MISC")]
    public Animator[] anims; // 0 = HERO, 1 = ENEMY, 2 = CAMERA
    public Animator moneyPlusAnim;
    [Header("SOUND")]
    public AudioClip heroHit;
    public AudioClip enemyHit;
    public AudioClip getMoney;
    public AudioClip getHealth;
    public AudioClip getPower;
    public AudioClip getCooldown;
    public AudioClip[] deadSounds;

    /// <summary>
    /// These saved arrays are loaded in Start: mikeStat holds stat levels at indexes 0 to 4 and
    /// equipped skill ids at 5 to 11, and mikeOption index 2 stores the sound volume.
    /// </summary>
    private int[] mikeStat;
    private int[] mikeOption;
    private int mikeGold;
    [HideInInspector]
    public bool fighting;
    private bool gameFinished;
    private bool paused;
    /// <summary>
    /// Multiplier applied to every base damage: 2 plus the attack stat, so the default level 1
    /// gives 3.
    /// </summary>
    private float heroDamage;
    private int heroStartingHealth;
    private int heroCurrentHealth;
    private float currentSendDamage;
    private float currentTakeDamage;
    private Damager damager;
    private int usedSkill;
    private int doubleDamage;
    private int lessDamage; // NEXT ATTACKS OF THE ENEMY WILL DEAL LESS DAMAGE
    private AudioSource sounder;
    private Ads ads;

   private void Start ()
	{
        ads = GameObject.Find("Ads").GetComponent<Ads>();
        ads.character.SetActive(false);
        // The camera is repositioned while the character is disabled, then the character is
        // enabled again. anims[0] is then replaced by the character's Animator, overriding
        // whatever the inspector held.
        ads.character.GetComponent<Hero>().SetCameraPos(); // CAMERA FIXER
        ads.character.SetActive(true);
        anims[0] = ads.character.GetComponent<Animator>();
        // GETTING DETAILS
        mikeStat = ES2.LoadArray<int>("mikeStat");
        mikeGold = ES2.Load<int>("mikeGold");
        mikeOption = ES2.LoadArray<int>("mikeOption");
        sounder = GetComponent<AudioSource>();
        damager = GetComponent<Damager>();
        // SETTING BASIC DAMAGE AND HEALTH POINT
        heroDamage = 2 + mikeStat[0];
        // Health is 100 per level plus 100, so the starting level 1 gives 200.
        heroStartingHealth = mikeStat[1] * 100 + 100;
        enemyCurrentHealth = enemyStartingHealth;
        heroCurrentHealth = heroStartingHealth;
        SetHeroStats();
        SetEnemyStats();
        SetGoldText();
        SetSoundIcon();
        // SETTING SKILLS
        for (int i = 5; i < 12; i++)
        {
            if (mikeStat[i] == 0)
            {
                skillButtons[i - 5].gameObject.SetActive(false);
            }
            else
            {
                skillButtons[i - 5].image.sprite = skillSprites[mikeStat[i]-1];
                cooldowns[i - 5].GetComponent<Animator>().speed = 1.0f / damager.GetCooldownTime(mikeStat[i]);
            }
        }
        StartCoroutine("EnemyAttacker");
    }

	private void Update ()
	{
        if (Input.GetKeyDown(KeyCode.Escape)) // PAUSE
        {
            if (gameFinished) return;
            PauseResume(false);
        }
	}

    /// <summary>
    /// Toggles pause; b only decides whether the click sound plays. A timeScale of 0 also halts
    /// EnemyAttacker, because WaitForSeconds counts scaled time.
    /// </summary>
    public void PauseResume (bool b) // PAUSE RESUME
    {
        if (b) sounder.Play();
        Time.timeScale = (paused) ? 1 : 0;
        anims[2].SetTrigger((paused) ? "resume" : "pause");
        paused = !paused;
    }

    /// <summary>
    /// Ignored while a skill animation is still running; Hero.FinishAttack clears fighting. The
    /// cooldown overlay is expected to block the button until it finishes.
    /// </summary>
    public void ClickedButton (int i)
    {
        if (fighting || gameFinished) return;
        int skill = mikeStat[i + 5];
        anims[0].SetInteger("Skill", skill);
        usedSkill = skill;
        cooldowns[i].SetActive(true);
        fighting = true;
    }

    public void SendDamage ()
    {
        if (gameFinished) return;
        // These six skills deal no damage. They heal, reset cooldowns or add boost charges, then
        // return before any hit sound, crit roll or gold roll.
        if (usedSkill == 17 ||usedSkill == 18 ||usedSkill == 19 || usedSkill == 29 || usedSkill == 30 ||usedSkill == 31) // FINISH MOVEMENT BASED
        {
            switch (usedSkill)
            {
                case 17:
                    UseHealthSkill(75); // GAIN HP SKILL
                    break;
                case 18:
                    UseHealthSkill(150); // GAIN HP SKILL
                    break;
                case 19:
                    UseHealthSkill(250); // GAIN HP SKILL
                    break;
                case 29:
                    UseCooldownSkill(); // REFRESH COOLDOWN
                    break;
                case 30:
                    doubleDamage += 4; // AFFECTS 4 ATTACKS; DOUBLE DAMAGE
                    sounder.PlayOneShot(getPower);
                    break;
                case 31:
                    lessDamage += 3; // AFFECTS 3 ATTACKS OF THE ENEMY; HALF DAMAGE
                    sounder.PlayOneShot(getPower);
                    break;
            }
            return;
        }
        sounder.PlayOneShot(heroHit);
        // CRITICAL & DOUBLE CALCULATIONS
        currentSendDamage = damager.GetHeroDamage(usedSkill) * heroDamage;
        int typedamage = 0;
        // Crit chance is 2 percent per level, since Random.Range(0, 100) yields 0 to 99; at level
        // 1, only 0 and 1 pass.
        if (Random.Range(0 , 100) < mikeStat[2] * 2)
        {
            typedamage = 1;
            currentSendDamage *= 1.5f;
        }
        // Double damage stacks on a crit, so a boosted crit deals 3 times the base, and the popup
        // uses style 2.
        if (doubleDamage > 0)
        {
            typedamage = 2;
            doubleDamage --;
            currentSendDamage *= 2;
        }

        // Random.Range(4, 100) yields 4 to 99, so the threshold of 2 per level must exceed 4.
        // Levels up to 2 never drop gold, and level 3 (threshold 6) passes only on 4 or 5, which
        // is 2 of 96 draws. Gold is saved at once.
        if (Random.Range(4, 100) < mikeStat[4] * 2) // MONEY CHANCE
        {
            mikeGold++;
            SetGoldText();
            moneyPlusAnim.SetTrigger("money");
            sounder.PlayOneShot(getMoney);
            ES2.Save<int>(mikeGold, "mikeGold");
        }

        enemyCurrentHealth -= (int)currentSendDamage;
        if (enemyCurrentHealth < 1) // IF ENEMY IS DEAD
        {
            StartCoroutine(PlayDeadSound(1));
            enemyCurrentHealth = 0;
            GameFinished(true);
        }
        else if (anims[1].GetCurrentAnimatorStateInfo(0).IsName("Idle"))
        {
            anims[1].SetTrigger("Hurt");
        }
        SetEnemyStats();
        heroDamageText.text = (int)currentSendDamage + string.Empty;
        heroDamageAnim.SetTrigger("damage" + typedamage);
    }

    /// <summary>
    /// Heals by i, capped at starting health: at 200 max and 180 current, skill 17's 75 leaves 200.
    /// The amount shows on the same popup TakeDamage uses for hits on the hero.
    /// </summary>
    private void UseHealthSkill (int i)
    {
        sounder.PlayOneShot(getHealth);
        enemyDamageText.text = i + string.Empty;
        enemyDamageAnim.SetTrigger("health");
        heroCurrentHealth += i;
        if (heroCurrentHealth > heroStartingHealth) heroCurrentHealth = heroStartingHealth;
        SetHeroStats();
    }

    private void UseCooldownSkill ()
    {
        sounder.PlayOneShot(getCooldown);
        // Clears the overlay of every equipped slot except empty ones and those holding skill 29,
        // so the refresh skill itself stays on cooldown.
        for (int i = 5; i < 12; i++)
        {
            if (!(mikeStat[i] == 0 || mikeStat[i] == 29))
            {
                cooldowns[i-5].SetActive(false);
            }
        } 
    }

    public void TakeDamage ()
    {
        if (gameFinished) return;
        // CRITICAL AND MISS CALCULATION
        currentTakeDamage = Random.Range(enemyAttack.x, enemyAttack.y);
        sounder.PlayOneShot(enemyHit);
        int typedamage = 0;
        // Dodge uses the same 4-to-99 roll as the gold drop, so it needs level 3 or higher. A miss
        // skips the health change, the crit roll and any lessDamage charge.
        if (Random.Range(4, 100) < mikeStat[3] * 2)
        {
            enemyDamageText.text = "MISS";
            enemyDamageAnim.SetTrigger("damage0");
            return;
        }
        // Only 91 to 99 pass, which gives a 9 percent enemy crit at 1.5 times damage. A pending
        // lessDamage charge then halves it: 20 becomes 30, then 15.
        if (Random.Range(0,100) > 90)
        {
            typedamage = 1;
            currentTakeDamage *= 1.5f;
        }
        if (lessDamage > 0)
        {
            typedamage = 2;
            lessDamage--;
            currentTakeDamage /= 2;
        }
        enemyDamageText.text = (int)currentTakeDamage + string.Empty;
        enemyDamageAnim.SetTrigger("damage" + typedamage);
        heroCurrentHealth -=(int)currentTakeDamage;
        if (heroCurrentHealth < 1)
        {
            StartCoroutine(PlayDeadSound(0));
            heroCurrentHealth = 0;
            GameFinished(false);
        }
        SetHeroStats();
    }

    IEnumerator PlayDeadSound(int i) // DELAYED DEAD SOUNDS
    {
        yield return new WaitForSeconds(0.2f);
        sounder.PlayOneShot(deadSounds[i]);
    }

    private void GameFinished(bool win)
    {
        // Both deaths can reach this method. The guard makes the result, the save and the scene
        // change happen once, and ads.win records the outcome on the Ads object.
        if (gameFinished) return;
        ads.win = win;
        gameFinished = true;
        anims[2].SetTrigger("finished");
        StopCoroutine("EnemyAttacker");
        if (win)
        {
            anims[1].SetTrigger("Die");
            // mikeOption[0] only advances on a win while it equals mikeOption[1], and it is saved
            // immediately.
            if (mikeOption[1] == mikeOption[0])
            {
                mikeOption[0]++;
                ES2.Save<int>(mikeOption,"mikeOption");
            }
        }
        else
        {
            anims[0].SetInteger("Skill", 0);
            anims[0].SetTrigger("Dead");
        }
        Invoke("GoWinLoose", 2.5f);
    }

    private void SetHeroStats ()
    {
        sliders[0].fillAmount = (float)heroCurrentHealth / heroStartingHealth;
        texts[0].text = heroCurrentHealth + "/"  + heroStartingHealth;
    }

    private void SetEnemyStats ()
    {
        sliders[1].fillAmount = (float)enemyCurrentHealth / enemyStartingHealth;
        texts[1].text = enemyCurrentHealth + "/" + enemyStartingHealth;
    }

    private void SetGoldText ()
    {
        texts[2].text = mikeGold + "$";
    }

    private IEnumerator EnemyAttacker ()
    {
        yield return new WaitForSeconds(0.5f);
        while (true)
        {
            // Each gap is enemyAttackTimer plus 0 to 1 second. The int Random.Range(1, 5) picks
            // one of the triggers Attack1 to Attack4.
            yield return new WaitForSeconds(enemyAttackTimer + Random.value);
            anims[1].SetTrigger("Attack" + Random.Range(1, 5));
        }
    }

    public void ChangeSound ()
    {
        // Volume here is only ever 0 or 1, so the int cast stores it exactly in mikeOption[2],
        // which Main reads back at start.
        AudioListener.volume = (AudioListener.volume == 0) ? 1 : 0;
        mikeOption[2] = (int)AudioListener.volume;
        ES2.Save<int>(mikeOption,"mikeOption");
        SetSoundIcon();
    }

    private void SetSoundIcon()
    {
        bool b = (AudioListener.volume == 0);
        soundIcons[0].SetActive(!b);
        soundIcons[1].SetActive(b);
    }

    public void RestartLevel ()
    {
        SetEndItems();
        Application.LoadLevel(Application.loadedLevel);
    }

    public void GoShop ()
    {
        SetEndItems();
        Application.LoadLevel("1Shop");
    }

    /// <summary>
    /// Restores timeScale, because leaving from the pause menu would otherwise start the next scene
    /// at timeScale 0.
    /// </summary>
    private void SetEndItems ()
    {
        StopCoroutine("EnemyAttacker");
        Time.timeScale = 1;
        sounder.Play();
    }

    private void GoWinLoose ()
    {
        Application.LoadLevel("WinLoose");
    }
}
