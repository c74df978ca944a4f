/*
 * Runs a scripted, step-by-step battle tutorial. Start fixes the tutorial deck and shows the first
 * message. Update reads the current step in messageNumber every frame and advances it once that
 * step's condition is met. TutorialMessages writes the text for a step into the UI label. Public
 * bool flags signal completion: arrow keys set the four movement flags here, and the other flags
 * are only read and cleared. Outside tutorial mode, the panel hides itself once both players
 * exist.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Networking;

public class Tutorial : MonoBehaviour {
	public GameObject battleMenu;
	public Text tutorialMessage;
	public Animator animator;
	public Button battleButton;
	public Player player1;
	public Player player2;
	/// <summary>
	/// Current step. Steps 1 to 18 have text, and step 19 stops the network host. Any other value
	/// matches no case, so nothing happens.
	/// </summary>
	public int messageNumber;
	/// <summary>
	/// Completion flags for the steps. The class sets w, a, s and d from arrow keys and clears z
	/// and space. It only reads auto, run and ex.
	/// </summary>
	public bool w, a, s, d, auto, space, z, run, ex;
	public Vector3 top;
	public Vector3 bottom;
	public Draw draw;
	/// <summary>
	/// True when an object named "Touch Controls" exists at Start. It selects which wording
	/// TutorialMessages uses for input prompts.
	/// </summary>
	public bool padActive;

	// Use this for initialization
	void Start () {
		messageNumber = 1;
		battleMenu = gameObject;
		// GameObject.Find returns only active objects. These must exist and be active when Start
		// runs, or GetComponent is called on null and throws.
		battleButton = GameObject.Find ("Battle Button").GetComponent<Button> ();
		tutorialMessage = GameObject.Find ("Battle Text").GetComponent<Text> ();
		draw = GameObject.Find ("Disk Drive").GetComponent<Draw>();
		animator = GetComponent<Animator> ();
		animator.SetTrigger ("BattleMenuOpen");

	
		// Shows the step 1 text immediately, because most steps only rewrite the label when they
		// advance.
		TutorialMessages (messageNumber);
		top = new Vector3 (0, 3, 0);
		bottom = new Vector3 (0, 30, 0);

		if (Data.data.gamemode == "Tutorial") {
			// In tutorial mode, the drive's deck is replaced with a fixed ten-card list, so the
			// tutorial always deals the same cards.
			draw.deck.Clear ();
			draw.deck = new List<int> {
				12,
				4,
				21,
				22,
				18,
				18,
				18,
				18,
				18,
				18
			};
		}

		if (GameObject.Find("Touch Controls") != null) {
			padActive = true;
		} else {
			padActive = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Players are looked up every frame until found, so they can appear after Start. Once a
		// player is cached, no further lookups happen for it.
		if (player1 == null && GameObject.Find ("Player1") != null) {
			player1 = GameObject.Find ("Player1").GetComponent<Player> ();
		}
		if (player2 == null) {
				if (GameObject.Find ("Player2") != null) {
					player2 = GameObject.Find ("Player2").GetComponent<Player> ();
				}
		}

		// Outside tutorial mode, once both players are present, the panel is moved off-screen (y
		// 700) and deactivated. Setting messageNumber to 0 matches no tutorial case.
		if (Data.data.gamemode != "Tutorial") {
			if (player1 != null && player2 != null) {
				messageNumber = 0;
				gameObject.transform.position = new Vector3 (0, 700, 0);
				gameObject.SetActive (false);
			}
		}

		if (Data.data.gamemode == "Tutorial") {
			
			
			
			// The panel sits at y 29 on steps that need it visible and moves to y 70 on steps
			// where the player works with cards.
			switch (messageNumber) {
			case 1: //First page of tutorial
				gameObject.transform.position = new Vector3 (0, 29, 0);
				// z is cleared every frame after it is checked, so one press advances exactly one
				// step. Without the reset, a single press would skip through several steps.
				if (z == true) {
					BattleButtonPress ();
				}
				z = false;
				break;
			case 2: //Movement input
				player1.moveEnabled = true;
				battleButton.interactable = false;

				//Movement
				if (Input.GetKeyDown (KeyCode.UpArrow)) {
					w = true;
				}
				if (Input.GetKeyDown (KeyCode.LeftArrow)) {
					a = true;
				}
				if (Input.GetKeyDown (KeyCode.DownArrow)) {
					s = true;
				}
				if (Input.GetKeyDown (KeyCode.RightArrow)) {
					d = true;
				}
				// Each direction only has to be pressed once, in any order. The flags are never
				// reset, so the step completes on the frame the last missing direction arrives.
				if (w == true && a == true && s == true && d == true) {
					messageNumber++;
					TutorialMessages (messageNumber);
				}
				break;
			case 3:
				battleButton.interactable = true;
				player1.moveEnabled = false;
				player1.canAttack = true;
				if (z == true) {
					BattleButtonPress ();
				}
				z = false;
				break;
			case 4: //Auto input
				player1.moveEnabled = true;
				player1.canAttack = true;
				battleButton.interactable = false;
	
				// canAttack was just set true, so in practice only auto decides the advance. The
				// text is refreshed every frame, which also shows the new step's text on the frame
				// it advances.
				if (auto == true && player1.canAttack == true) {
					messageNumber++;
				}
				TutorialMessages (messageNumber);
				break;

			case 5: //Battle Draw
				if (space == true) {
					// On the frame space arrives, the panel moves up out of the way and the step
					// advances to 6.
					gameObject.transform.position = new Vector3 (0, 70, 0);
					messageNumber++;
				}
				TutorialMessages (messageNumber);
				break;

			case 6: //Card drawer
				if (run == true) {
					messageNumber++;
				}
				TutorialMessages (messageNumber);
				break;

			case 7: //Card Use
				gameObject.transform.position = new Vector3 (0, 29, 0);
				if (z == true) {
					messageNumber++;
				}
				TutorialMessages (messageNumber);
				z = false;
				break;

			case 8: //Cycle through card deck
				battleButton.interactable = true;
				// space is cleared on every frame of step 8, including the frame that advances to
				// 9. Step 9 therefore needs a space signal that arrives after step 8 ends.
				space = false;
				if (z == true) {
					BattleButtonPress ();
					space = false;
				}
				z = false;
				break;

			case 9: //EX Card
				battleButton.interactable = false;
				if (space == true) {
					messageNumber++;
				}
				TutorialMessages (messageNumber);
				break;

			case 10://EX Card
				gameObject.transform.position = new Vector3 (0, 70, 0);
				// ex advances to step 11. Step 11 moves the panel back to y 29 and lets the battle
				// button advance the explanatory pages 11 through 18.
				if (ex == true) {
					messageNumber++;
				}
				TutorialMessages (messageNumber);
				z = false;
				break;

			case 11: //Customization Options
				gameObject.transform.position = new Vector3 (0, 29, 0);

				battleButton.interactable = true;
				if (z == true) {
					BattleButtonPress ();
				}
				z = false;
				break;

			case 12: //Effects
				battleButton.interactable = true;
				if (z == true) {
					BattleButtonPress ();
				}
				z = false;
				break;

			case 13: //Effects
				if (z == true) {
					BattleButtonPress ();
				}
				z = false;
				break;

			case 14: //Effects
				if (z == true) {
					BattleButtonPress ();
				}
				z = false;
				break;

			case 15: //Effects
				if (z == true) {
					BattleButtonPress ();
				}
				z = false;
				break;

			case 16: //Deck Builder
				if (z == true) {
					BattleButtonPress ();
				}
				z = false;
				break;

			case 17: //Deck Builder
				if (z == true) {
					BattleButtonPress ();
				}
				z = false;
				break;

			case 18: //Back to Main Menu
				if (z == true) {
					BattleButtonPress ();
				}
				z = false;
				break;
			case 19:
				// Step 19 is reached by pressing past step 18. It has no text, so the label keeps
				// the step 18 message. StopHost is called again on every frame while the step
				// stays 19.
				NetworkManager.singleton.StopHost ();
				break;
			default:
				break;
			}
		}

	}

	/// <summary>
	/// Writes the text for one step into the label. Values without a case, such as 0 or 19, leave
	/// the current text unchanged.
	/// </summary>
	public void TutorialMessages (int messageNum) {
		switch (messageNum) {
		case 1: 
			tutorialMessage.text = "Hello, operator. This is your new Tri Wing in which you must learn how to operate during combat. Let's begin with movement.";
			break;
		case 2:
			// When padActive is false, the swipe wording is shown. When it is true, the button
			// wording is shown.
			if (padActive == false) {
				tutorialMessage.text = "<color=#f38effff>Swipe Up, Down, Left, and Right on the left half of the screen to move</color>";
			}
			if (padActive == true) {
				tutorialMessage.text = "<color=#f38effff>Press Up, Down, Left, and Right to move</color>";
			}

			break;
		case 3:
			tutorialMessage.text = "Excellent. Next let's check your weapons. Every Tri Wing is equipped with an <color=lime>Auto Attack</color> that reloads when the Auto Meter by your pilot name is refilled.";
			break;
		case 4:
			if (padActive == false) {
				tutorialMessage.text = "<color=#f38effff>Swipe down on the right half of the screen to fire your Auto Cannon</color>";
			}
			if (padActive == true) {
				tutorialMessage.text = "<color=#f38effff>Tap the Auto button to fire your Auto Cannon</color>";
			}
			break;
		case 5:
			if (padActive == false) {
				tutorialMessage.text = "Now let's try loading cards. <color=#f38effff>Swipe up on the right half of the screen</color> to open the CMD Prompt";
			}
			if (padActive == true) {
				tutorialMessage.text = "Now let's try loading cards. <color=#f38effff>Swipe up on the screen</color> to open the CMD Prompt";
			}

			break;
		case 6:
			tutorialMessage.text = "Cards can be selected by paying the <color=#03E6A7FF>Fuel Cost</color> shown under each card. Choose some cards and press <color=#f38effff>Run</color> to begin. You may deselect cards by pressing their icons.";
			break;
		case 7:
			if (padActive == false) {
				tutorialMessage.text = "Now that you have a card, let's give it a test fire. <color=#f38effff>Tap on the right half of the screen</color> to use your card.";
			}
			if (padActive == true) {
				tutorialMessage.text = "Now that you have a card, let's give it a test fire. <color=#f38effff>Tap the Card button</color> to use your card.";
			}

			break;
		case 8:
			if (padActive == false) {
				tutorialMessage.text = "Cards can also be cycled through your hand by <color=#f38effff>swiping left on the righthand side of the screen.</color>.";
			}
			if (padActive == true) {
				tutorialMessage.text = "Cards can also be cycled through your hand by <color=#f38effff>tapping the attack range diagram on the bottom right.</color>.";
			}
			break;
		case 9:
			tutorialMessage.text = "You can reload cards from your Drive after the Turn Bar has filled up. Let's <color=#f38effff>equip a different type of card next.</color>";
			break;
		case 10:
			tutorialMessage.text = "Tri Wings are capable of utilizing special abilities from <color=#FE6F9AFF>EX cards</color>, which are depicted with pink squares. <color=#f38effff>Equip and use Lightning Crash.</color>";
			break;
		case 11:
			// From step 11 onward, the text only changes through BattleButtonPress, one page per z
			// signal.
			tutorialMessage.text = "<color=#FE6F9AFF>EX cards require the use of EX Meter.</color> Meter is acquired by receiving 300 damage, and is lost when using an EX card or by healing.";
			break;
		case 12:
			tutorialMessage.text = "<color=red>Using EX cards without meter will expend the card</color>, so be advised! Lightning Crash causes the <color=yellow>Stun</color> status on contact. Tri Wings can be afflicted with the following: ";
			break;
		case 13:
			tutorialMessage.text = "<color=yellow>Stun</color> - Movement and attacking are prevented for two seconds.";
			break;
		case 14:
			tutorialMessage.text = "<color=#ff6f02ff>Burn</color> - Player loses health up to 50 health for up to 10 seconds and cannot heal.";
			break;
		case 15:
			tutorialMessage.text = "<color=cyan>Iced</color> - Player cannot attack for up to 4 seconds.";
			break;
		case 16:
			tutorialMessage.text = "There are limitless combinations that you are capable of doing with a custom deck. Decks can have any card in them up to a maximum of four per card.";
			break;
		case 17:
			tutorialMessage.text = "Decks can also specialize in <color=red>Aggro</color>, <color=lime>Midrange</color>, and <color=cyan>Control</color> style decks, giving cards Fuel Cost reductions or increases.";
			break;
		case 18:
			tutorialMessage.text = "Now go forth, Operator! Discover your fighting style and show the world what you're made of!";
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// The shared way to advance a step: increment the step, then refresh the text. For example, at
	/// step 3 a z signal calls this, the step becomes 4, and the Auto Cannon prompt appears.
	/// </summary>
	public void BattleButtonPress () {
		messageNumber++;
		TutorialMessages (messageNumber);
	}
}
