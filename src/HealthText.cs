/*
 * Shows both players' health as numbers and bars, and briefly tints each player's first text when
 * the value changes. Update looks up Player1 and Player2 by name until both are found. Each frame
 * it then copies pHP into the bar and both texts, and passes it to HealthChange. HealthChange
 * compares the value with the last one seen and tints green for a gain or red for a loss. It then
 * starts a timed coroutine that sets the colour back to white, or to a pale red at 250 or below.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using System.Collections;


public class HealthText : NetworkBehaviour {

    public Text p1Text1;
    public Text p1Text2;
    public Text p2Text1;
    public Text p2Text2;
    public Player player1;
    public Player player2;
    public string p1HPString;
    public string p2HPString;
    public int p1health;
    public int p2health;
    public int p1OldHealth;
    public int p2OldHealth;

    public int p1NewHealth;
    public int p2NewHealth;

    public Color greenHeal;
    public Color redDmg;
    public Color neutral;
    public Color neutralLow;

    public EnergyBar p1HealthBar;
    public EnergyBar p2HealthBar;

	// Use this for initialization
	void Start () {
        this.p1Text1 = GameObject.Find("P1Text1").GetComponent<Text>();
        this.p1Text2 = GameObject.Find("P1Text2").GetComponent<Text>();
        this.p2Text1 = GameObject.Find("P2Text1").GetComponent<Text>();
        this.p2Text2 = GameObject.Find("P2Text2").GetComponent<Text>();
        this.p1HealthBar = GameObject.Find("P1 Health Bar").GetComponent<EnergyBar>();
        this.p2HealthBar = GameObject.Find("P2 Health Bar").GetComponent<EnergyBar>();

        // Baseline for the first comparison: a player who starts at 1000 causes no tint, and any
        // other starting value counts as a change.
        this.p1OldHealth = 1000;
        this.p2OldHealth = 1000;

        this.greenHeal = new Color(0.655f, 1, 0.698f);
        this.redDmg = new Color(1, 47f/255, 47f/255);
        this.neutral = new Color(1,1,1,1);
        this.neutralLow = new Color(1, 0.494f, 0.494f);
    }

    // Update is called once per frame
    void Update() {

        // The lookup repeats every frame while either player is missing. A missing player's texts
        // show "----" instead of a number.
        if (player1 == null || player2 == null)
        {
            if (GameObject.Find("Player1") != null)
            {
                player1 = GameObject.Find("Player1").GetComponent<Player>();
            }
            if (GameObject.Find("Player2") != null)
            {
                player2 = GameObject.Find("Player2").GetComponent<Player>();
            }
        }

        if (player1 != null)
        {
            p1health = player1.pHP;
            p1HPString = p1health.ToString();

            p1HealthBar.SetValueCurrent(p1health);

            this.p1Text1.text = p1HPString;
            this.p1Text2.text = p1HPString;

            //HealthChange
            p1NewHealth = player1.pHP;
            HealthChange(p1NewHealth, 1);
        }
        else
        {
            this.p1Text1.text = "----";
            this.p1Text2.text = "----";
        }
        if (player2 != null)
        {
            p2health = player2.pHP;
            p2HPString = p2health.ToString();

            p2HealthBar.SetValueCurrent(p2health);

            this.p2Text1.text = p2HPString;
            this.p2Text2.text = p2HPString;

            //HealthChange
            p2NewHealth = player2.pHP;
            HealthChange(p2NewHealth, 2);
        }
        else
        {
            this.p2Text1.text = "----";
            this.p2Text2.text = "----";
        }
            


    }

    /// <summary>
    /// Each change is recorded as the new baseline, so a steady value tints only once. Example: a
    /// drop from 1000 to 900 sets red and resets after 0.25 s; a rise from 900 to 950 sets green
    /// and resets after 0.5 s. HealthChange tints only Text1.
    /// </summary>
    public void HealthChange(int newHealth, int playerNum)
    {

        if (playerNum == 1)
        {
            if (newHealth != p1OldHealth)
            {
                if (newHealth > p1OldHealth)
                {
                    p1Text1.color = greenHeal;
                    p1OldHealth = newHealth;
                    StartCoroutine("Wait1", 0.5f);
                }

                if (newHealth < p1OldHealth)
                {
                    p1Text1.color = redDmg;
                    p1OldHealth = newHealth;
                    StartCoroutine("Wait1", 0.25f);
                }
                    
            }
        }

        if (playerNum == 2)
        {
            if (newHealth != p2OldHealth)
            {
                if (newHealth > p2OldHealth)
                {
                    p2Text1.color = greenHeal;
                    p2OldHealth = newHealth;
                    StartCoroutine("Wait2", 0.5f);
                }

                if (newHealth < p2OldHealth)
                {
                    p2Text1.color = redDmg;
                    p2OldHealth = newHealth;
                    StartCoroutine("Wait2", 0.25f);
                }
                    
            }
        }
    }
    
    /// <summary>
    /// After the delay, the colour depends on p1health at that moment. Above 250 gives white, and
    /// 250 or less gives the pale red neutralLow, so 300 ends white and 250 ends pale red.
    /// </summary>
    IEnumerator Wait1(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        if(p1health > 250)
        {
            p1Text1.color = neutral;
        }
        else
        {
            p1Text1.color = neutralLow;
        }
    }

    /// <summary>
    /// Player 2 copy of Wait1, reading p2health when the delay ends.
    /// </summary>
    IEnumerator Wait2(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        if(p2health > 250)
        {
            p2Text1.color = neutral;
        }
        else
        {
            p2Text1.color = neutralLow;
        }
    }
}
