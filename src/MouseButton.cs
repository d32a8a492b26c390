/*
 * Throws the physical dice and reads its result. A swipe over the dice collider, a call to
 * calledMouseDown, or a throw received online applies a force to the rigidbody. In an online game
 * the local thrower sends that force over gPlugin so the other side can replay it through
 * CallDice. While rolling, CheckSide watches the dice until it stops, stores the upward face in
 * Now, clears Rolling and CanRoll, and sets GameControl.FirstCheck. The collider is enabled only
 * while CanRoll is true.
 */
using UnityEngine;

public class MouseButton : MonoBehaviour
{
		int direction;
		int throwForce;
		Vector3 diceP;
		Vector3 diceR;
		byte[] dicePacket = new byte[2];
		static Vector3 downPosition;
		static Vector3 upPosition;
		static Vector3 forcePosition;
		bool moving = true;
		static float stayTimer
		{ get; set; }

		static int now;
		static bool rolling;
		static int onlineRollX;
		static int onlineRollY;
		static bool canRoll;
		static Collider diceCollider;

		public static bool CanRoll {
				get { return canRoll; }
				set { canRoll = value; }
		}
		public static int Now {
				get { return now; }
				set { now = value; }
		}

		public static bool Rolling {
				get { return rolling; }
				set { rolling = value; }
		}
		static System.Action<bool> nt;

		void Start ()
		{
				
				rolling = false;
				now = 0;
				direction = 0;
				throwForce = 1000;
				onlineRollX = 0;
				onlineRollY = 0;
				canRoll = true;
				sixCounter = 0;
				diceCollider = GameObject.Find ("dicec").GetComponent<BoxCollider> ();
		}

		void OnMouseDown ()
		{
				if (GameControl.tah != 0 && diceCollider.enabled && !GameControl.finished) {
						// && binds tighter than ||. Online, only the player whose colour has the
						// turn may throw, and only after DelayCheck is 1; offline, any time
						// GameControl.Human holds.
						if (GameControl.DelayCheck == 1 && MainMenu.onlineGame && GameControl.MyColor == GameControl.whosTurn || !MainMenu.onlineGame && GameControl.Human) {
				if (canRoll && !rolling) {	
					downPosition = Input.mousePosition;
								}
						}
				}
		}
	
		void OnMouseUp ()
		{
				if (GameControl.tah != 0 && diceCollider.enabled && !GameControl.finished) {
						if (GameControl.DelayCheck == 1 && MainMenu.onlineGame && GameControl.MyColor == GameControl.whosTurn || !MainMenu.onlineGame && GameControl.Human) {
				if (canRoll && !rolling) {
						CountDown.doCount = false;		
						stayTimer = 0;
						rolling = true;
						upPosition = Input.mousePosition;
						// The swipe vector in screen pixels becomes the throw force in
						// AddForce(Vector3).
						forcePosition = upPosition - downPosition;
						GameControl.DelayCheck = 0;
						AddForce (forcePosition);
								}
						}
			}
		}

		public void calledMouseDown ()
		{
				if (canRoll && !rolling && GameControl.tah != 0 && diceCollider.enabled) {
						rolling = true;
						AddForce ();
				}
		}

		public void diceColliders ()
		{
				if (canRoll && !diceCollider.enabled) {
						diceCollider.enabled = true;
				}
				if (!canRoll && diceCollider.enabled) {
						diceCollider.enabled = false;
				}
		}

		void Update ()
		{
				diceColliders ();
				if (MainMenu.onlineGame && diceCollider.enabled) {
						// Nonzero values stored by CallDice trigger a replay of the remote throw
						// once the dice may roll.
						if (onlineRollX != 0 || onlineRollY != 0) {
				if (canRoll && !rolling) {
						rolling = true;
						AddForce (onlineRollX, onlineRollY);
								}
						}
				}
				if (rolling) {
						CheckSide ();
				}
		}
		
		public static void CallDice (int x, int y)
		{
				onlineRollX = x;
				onlineRollY = y;
		}
		
	
		public void AddForce (int direction)
		{
				GameObject.Find ("DiceRoll").audio.Play ();
								if (direction == 1)	{
										rigidbody.AddForce (throwForce, -throwForce, throwForce);		
								}
								if (direction == 2)	{
										rigidbody.AddForce (-throwForce, -throwForce, throwForce);
								}
								if (direction == 3)	{
										rigidbody.AddForce (throwForce, -throwForce, -throwForce);
								}
								if (direction == 4)	{
										rigidbody.AddForce (-throwForce, -throwForce, -throwForce);
								}
		}
		public void AddForce ()
		{
				GameObject dc = GameObject.Find ("DiceRoll");
				dc.audio.Play ();
				// Random.Range with ints excludes the upper bound, so direction is 1 to 4. Online
				// it is sent as the two bytes 'D' and direction.
				direction = Random.Range (1, 5);
				if (MainMenu.onlineGame) {
						dicePacket = new byte[2];
						dicePacket [0] = (byte)'D';
						dicePacket [1] = (byte)direction;
						gPlugin.Send (dicePacket);
				}		
				if (direction == 1)	{
						rigidbody.AddForce (throwForce, -throwForce, throwForce);		
				}
				if (direction == 2)	{
						rigidbody.AddForce (-throwForce, -throwForce, throwForce);
				}
				if (direction == 3)	{
						rigidbody.AddForce (throwForce, -throwForce, -throwForce);
				}
				if (direction == 4)	{
						rigidbody.AddForce (-throwForce, -throwForce, -throwForce);
				}
		}
		
		public void AddForce (int ForceX, int ForceY)
		{
				// Cleared first so Update does not apply the same remote throw again.
				onlineRollX = 0;
				onlineRollY = 0;
				GameObject.Find ("DiceRoll").audio.Play ();	
				rigidbody.AddForce (ForceX, -throwForce, ForceY);
		}
				
		public void AddForce (Vector3 fPosition)
		{
				GameObject.Find ("DiceRoll").audio.Play ();
				// A tap with no movement gets a random diagonal of ±100 pixels on each axis.
				if (fPosition.x == 0 && fPosition.y == 0) {
						direction = Random.Range (1, 5);
						if (direction == 1)	{
						fPosition.y = 100;
						fPosition.x = 100;
				}
						if (direction == 2)	{
						fPosition.y = -100;
						fPosition.x = -100;
				}
						if (direction == 3)	{
						fPosition.y = 100;
						fPosition.x = -100;
				}
						if (direction == 4)	{
						fPosition.y = -100;
						fPosition.x = 100;
				}
				
				}		
				// Scaling by 5000/Screen.height makes the same fraction of screen height give the
				// same force on any screen: a 50-pixel swipe on a 1000-pixel screen gives 250.
				fPosition.x = fPosition.x * 5000 / Screen.height;
				fPosition.y = fPosition.y * 5000 / Screen.height;
				
				// Grows both axes by 10% until one leaves ±1000, then shrinks by 10% until both
				// are within ±2000. For example, 250 grows 15 times to about 1044, and 3000
				// shrinks four times to about 1968.
				while (fPosition.y < 1000 && fPosition.y > -1000 && fPosition.x < 1000 && fPosition.x > -1000) {
						fPosition.y = fPosition.y * 1.1f;
						fPosition.x = fPosition.x * 1.1f;
				}
				
				while (fPosition.y > 2000 || fPosition.y < -2000 || fPosition.x > 2000 || fPosition.x < -2000) {
						fPosition.y = fPosition.y * 0.9f;
						fPosition.x = fPosition.x * 0.9f;
				}
				
				int f1 = (int)fPosition.x, f2 = (int)fPosition.y;
				if (MainMenu.onlineGame) {

						// Online, the force is sent as UTF-8 text D<x>:<y>, for example D1044:0.
						dicePacket = System.Text.Encoding.UTF8.GetBytes ("D" + f1 + ":" + f2);
						gPlugin.Send (dicePacket);
				}
				rigidbody.AddForce (f1, -throwForce, f2);
		}

		int sixCounter;
		public void TripleSixAchiev ()
		{
				// Counts consecutive sixes and reports the achievement only when the streak
				// reaches exactly 3.
				if (now == 6) {
						sixCounter++;
				} else
						sixCounter = 0;
				if (sixCounter == 3 && MainMenu.Logged == "true") {
						Social.ReportProgress (MainMenu.TripleSix, 100, delegate(bool success) {	
								return;
						});
				}

				
		}

		public void CheckSide ()
		{
				GameObject d = GameObject.Find ("dicec");
				float maxAngle = 35;
				// While the timer is at or below zero, the snapshot is refreshed every frame. Once
				// the timer passes 0.1 s offline or 0.2 s online, an unchanged position and
				// rotation mark the dice as still.
				if (stayTimer <= 0) {
						diceP = d.transform.position;
						diceR = d.transform.eulerAngles;
				}
				stayTimer += Time.deltaTime;		
				if ((stayTimer > 0.1 && !MainMenu.onlineGame) || (stayTimer > 0.2)) {
						if (diceP == d.transform.position && diceR == d.transform.eulerAngles) {
								moving = false;
						} else {
								moving = true;
						}
						stayTimer = 0;
				}
				if (!moving) {
						moving = true;
						stayTimer = 0;
						bool faceFound = false;
						// Each face is found by which local axis points within 35° of world up.
						// Axes are 90° apart, so at most one can match, and each pair of opposite
						// axes gives values summing to 7.
						float angle = Vector3.Angle (transform.up, Vector3.up);
						if (angle <= maxAngle) {
								now = 3;
								faceFound = true;
						}
						angle = Vector3.Angle (-transform.up, Vector3.up);
						if (angle <= maxAngle) {
								now = 4;
								faceFound = true;
						}
						angle = Vector3.Angle (transform.right, Vector3.up);
						if (angle <= maxAngle) {
								now = 5;	
								faceFound = true;
						}
						angle = Vector3.Angle (-transform.right, Vector3.up);
						if (angle <= maxAngle) {
								now = 2;
								faceFound = true;
						}
						angle = Vector3.Angle (transform.forward, Vector3.up);
						if (angle <= maxAngle) {
								// A six also sets GameControl.tah to 2.
								now = 6; 
								GameControl.tah = 2;
								faceFound = true;
						}
						angle = Vector3.Angle (-transform.forward, Vector3.up);
						if (angle <= maxAngle) {
								now = 1;
								faceFound = true;
						}
						if (!faceFound) {
								// With no face within 35°, the timer goes to -2 so the next
								// stillness check waits about two seconds. A dice still resting
								// unchanged is pushed with AddForce(1), which is not sent online.
								stayTimer = -2;
								if (diceP == d.transform.position && diceR == d.transform.eulerAngles) {
										moving = true;
										AddForce (1);
										stayTimer = -2;
								} 
								stayTimer = -2;
		}
						if (faceFound) {
								TripleSixAchiev ();
								rolling = false;
								canRoll = false;
								GameControl.FirstCheck = true;
						}
				}
		}
}
