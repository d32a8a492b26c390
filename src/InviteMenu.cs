/*
 * Sets up a local game on four colour seats. Each seat button steps its label through three states
 * using a per-seat counter: the text MLang[8], a human seat whose name is typed on the touch
 * keyboard, and the text MLang[17]. Update copies the typed name into the label that opened the
 * keyboard. StartGame turns the labels into MainMenu.myPlayers and loads the game scene only when
 * at least two seats are filled.
 */
using UnityEngine;
using UnityEngine.UI;

public class InviteMenu : MonoBehaviour
{
		TouchScreenKeyboard keyboard;
		Text keyboardText;
		static Text text;
		static Button button;
		/// <summary>
		/// Red starts at 0 and the other seats at 2. A first press therefore gives red 1, a human
		/// seat with the keyboard, and gives the others 3, which shows MLang[8].
		/// </summary>
		int rNumber;
		int gNumber=2;
		int bNumber=2;
		int yNumber=2;

	void Start ()
		{
				MyLanguage.setInviteMenuText (MainMenu.MLang);
				text = GameObject.Find ("redText").GetComponent<Text> ();
				// The red label starts with the signed-in name, else the name saved on the device,
				// else a default.
				if (MainMenu.Logged == "true") {
						text.text = MainMenu.myName;
						PlayerPrefs.SetString ("myName", MainMenu.myName);
				} else if (PlayerPrefs.GetString ("myName") != string.Empty) {
						text.text = PlayerPrefs.GetString ("myName");
				} else {
						text.text = "red-player";
				}
		}
		
		void Update ()
		{
				if(Input.GetKeyDown (KeyCode.Escape))
				{
					Application.LoadLevel("Menu");
				}
				// The label of the seat that opened the keyboard and the stored name follow every
				// keystroke while the keyboard is open.
				// The name is cut to 20 characters.
				if (keyboard != null && keyboard.active) {
						if (keyboard.text.Length > 20) {
								keyboard.text = keyboard.text.Substring (0, 20);
						}
						keyboardText.text = keyboard.text;
						PlayerPrefs.SetString ("myName", keyboard.text);
				}
		}

		/// <summary>
		/// Maps a counter to a label by its remainder mod 3. Only remainder 1 opens the keyboard,
		/// and it targets the static text field that ChangeButton set just before this call.
		/// </summary>
		string Change (string color, int i)
		{
				if (i % 3 == 0) {
						color = MainMenu.MLang [8];
				}
				if (i % 3 == 1) {
						if (MainMenu.Logged == "true") {
								keyboard = TouchScreenKeyboard.Open (MainMenu.myName, TouchScreenKeyboardType.Default, false, false, false, false, "Enter Name");
								PlayerPrefs.SetString ("myName", MainMenu.myName);
						} else if (PlayerPrefs.GetString ("myName") != string.Empty) {
								keyboard = TouchScreenKeyboard.Open (PlayerPrefs.GetString ("myName"), TouchScreenKeyboardType.Default, false, false, false, false, "Enter Name");
						} else {
								keyboard = TouchScreenKeyboard.Open (color + "-player", TouchScreenKeyboardType.Default, false, false, false, false, "Enter Name");
						}
						keyboardText = text;
						color = "HUMAN";
				}
				if (i % 3 == 2) {
						color = MainMenu.MLang [17];
				}
				return color;
		}
		public void AddPlayer (string color)
		{

				text = GameObject.Find (color + "Text").GetComponent<Text> ();
				// A seat still showing MLang[8] adds no player. MLang[17] adds a non-human player
				// named after the colour plus "-android", and any other text adds a human named by
				// the label.
				if (text.text != MainMenu.MLang [8]) {
						if (text.text == MainMenu.MLang [17]) {
								MainMenu.myPlayers.Add (new MyPlayer (text.text, false, color, color + "-android"));
						} else
								MainMenu.myPlayers.Add (new MyPlayer (text.text, true, color, text.text));
				}
		}
		public void ChangeButton (string nameButton)
		{
				// An unknown button name leaves cycle at 0, which Change maps to MLang[8].
				int cycle = 0;
				text = GameObject.Find (nameButton + "Text").GetComponent<Text> ();
				if (nameButton == "red") {
						cycle = rNumber += 1;
				}
				if (nameButton == "green") {
						cycle = gNumber += 1;
				}
				if (nameButton == "blue") {
						cycle = bNumber += 1;
				}
				if (nameButton == "yellow") {
						cycle = yNumber += 1;
				} 
				text.text = Change (nameButton, cycle);
		}
		public void AddPlayers ()
		{
				MainMenu.myPlayers.Clear ();
				AddPlayer ("red");
				AddPlayer ("green");
				AddPlayer ("blue");
				AddPlayer ("yellow");
		}
		public void StartGame ()
		{
				AddPlayers ();
				if (MainMenu.myPlayers.Count >= 2) {
						Application.LoadLevel ("Game");
				}
		}
}
