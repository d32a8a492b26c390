/*
 * Drives the main menu scene and holds static state that other scenes read: the language table,
 * the local player list, the sign-in state string and the online-game flags. Five panels are
 * switched on and off to show the menu, quit prompt, loading screen, disconnect notice or language
 * choice. Online actions run in two steps. A button method leaves any room, stores a code ("QG",
 * "FI" or "FA") in OnlineGame, shows the loading panel and hands itself to
 * mySign.co_checkFriendProgress. The matching non-button method then either calls gPlugin directly
 * when signed in, or starts sign-in, after which signOnlySuccess runs the pending action and
 * clears the code.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class MainMenu : MonoBehaviour
{

		static BannerView bannerView = null;
		static InterstitialAd interstitial = null;

		//Achievements
		public const string myLeaderBoard = "YOUR_LEADERBOARD_ID";
		public const string myOffLeaderBoard = "YOUR_OFFLINE_LEADERBOARD_ID";
		public const string OnlineGamer = "YOUR_ONLINE_GAMER_ACHIEVEMENT_ID";
		public const string OfflineGamer = "YOUR_OFFLINE_GAMER_ACHIEVEMENT_ID";
		public const string HardcoreOnlineGamer = "YOUR_HARDCORE_ONLINE_GAMER_ACHIEVEMENT_ID";
		public const string HardcoreOfflineGamer = "YOUR_HARDCORE_OFFLINE_GAMER_ACHIEVEMENT_ID";
		public const string ComputerWrecked = "YOUR_COMPUTER_WRECKED_ACHIEVEMENT_ID";
		public const string OnlineLudoMaster = "YOUR_ONLINE_LUDO_MASTER_ACHIEVEMENT_ID";
		public const string TripleSix = "YOUR_TRIPLE_SIX_ACHIEVEMENT_ID";
		public const string KickThemAll = "YOUR_KICK_THEM_ALL_ACHIEVEMENT_ID";

		public static string myName;

		public static string enemyName;

		public static bool onlineGame;

		public static List<string> participants { get; set; }
		
		/// <summary>
		/// Static so the static methods mainPanel and onRoomCanceled can switch panels; they are
		/// looked up again in Start each time the scene loads.
		/// </summary>
		static GameObject Panel, quitPanel, loadingPanel, dcPanel, langPanel;
		static int numberOfResponds=0;
		
		public static int NumberOfResponds {
				get { return numberOfResponds; }
				set { numberOfResponds = value; }
		}
		
		/// <summary>
		/// Holds "true", "false" or "none" as text; signOnly treats "none" as also needing
		/// mySign.co_signOnly.
		/// </summary>
		public static string logged = "false";
		
		public static string Logged {
				get { return logged; }
				set { logged = value; }
		}
		
		public static string myself { get;set;}
		/// <summary>
		/// Replaced in Start and langChangeButton by the result of MyLanguage.setLanguage, so this
		/// initial array is used only until the first Start.
		/// </summary>
		static string[] mLang = new string[23];
		public static string OnlineGame = "None";
		public static List<MyPlayer> myPlayers { get; set; }
		static bool dc = false;
		public static bool Dc {
				get { return dc; }
				set { dc = value; }
		}
		public static bool loadingP = false;
		/// <summary>
		/// Static, so it survives scene reloads: sign-in and the banner request run only on the
		/// first Start in a process.
		/// </summary>
		static bool firstTime = true;
		public static Text myLoadingText;
		static Text text;
		public static string[] MLang {
				get { return mLang; }
				set { mLang = value; }
		}
		static bool myAds=false;

		public static bool MyAds
		{
			get{return myAds;}
			set{myAds=value;}
		}
				
		void Start ()
		{
				GameManager.actualScene="MAIN";
				mLang = MyLanguage.setLanguage ();	
				MyLanguage.setMenuText (mLang);
				MyLanguage.startChange ();
				Screen.sleepTimeout = SleepTimeout.NeverSleep;
				myPlayers = new List<MyPlayer> ();
				Panel = GameObject.Find ("Panel");
				quitPanel = GameObject.Find ("quitPanel");
				loadingPanel = GameObject.Find ("loadingPanel");
				dcPanel = GameObject.Find ("dcPanel");
			langPanel=GameObject.Find ("langPanel");
				myLoadingText = GameObject.Find ("loadingText").GetComponent<Text> ();
				// A set disconnect flag opens the scene on the disconnect panel instead of the
				// main menu.
				if (dc) {
						dcPanel.SetActive (true);
						quitPanel.SetActive (false);
						Panel.SetActive (false);
						loadingPanel.SetActive (false);
					langPanel.SetActive(false);
				} else {
						dcPanel.SetActive (false);
						quitPanel.SetActive (false);
						Panel.SetActive (true);
						loadingPanel.SetActive (false);
					langPanel.SetActive(false);
				}
				if (firstTime) {
						gPlugin.signIn ();
						firstTime = false;
						RequestBanner ();
		 		}
	}

		public void Update ()
		{
				if(Input.GetKeyDown(KeyCode.Escape))
					{
					// Escape closes the disconnect notice and leaves the room. Otherwise it opens
					// the quit prompt, or, while loading, cancels the online search and returns to
					// the menu.
					if (dc) {
						dc=false;
						gPlugin.leaveRoom ();
						dcPanel.SetActive (false);
						quitPanel.SetActive (false);
						Panel.SetActive (true);
						loadingPanel.SetActive (false);
					} 
					else 
					{
					if(!loadingP){ 
						quitPanel.SetActive (true);
						Panel.SetActive (false);
						loadingPanel.SetActive (false);
						dcPanel.SetActive (false);
					langPanel.SetActive(false);
					}
					else
						{
						gPlugin.leaveRoom ();
						quitPanel.SetActive (false);
						Panel.SetActive (true);
						loadingPanel.SetActive (false);
						loadingP =false;
						dcPanel.SetActive (false);
						}
					}
				}

			}
				private void RequestBanner()
				{
					string adBannerUnitId = "YOUR_BANNER_AD_UNIT_ID";
			bannerView = new BannerView(adBannerUnitId, AdSize.SmartBanner, AdPosition.Bottom);
			// Devices listed here receive test ads instead of live ones.
			AdRequest request = new AdRequest.Builder().AddTestDevice(AdRequest.TestDeviceSimulator)
															.AddTestDevice("TEST_DEVICE_ID_1")  // My Device
															.AddTestDevice("TEST_DEVICE_ID_2")
															.AddTestDevice("TEST_DEVICE_ID_3")
															.AddTestDevice("TEST_DEVICE_ID_4")
															.AddTestDevice("TEST_DEVICE_ID_5")
														   .Build();
				bannerView.LoadAd(request);
				}
				
				/// <summary>
				/// Static, so game code can load an interstitial without a menu instance. Each call
				/// destroys the previous ad object and replaces it.
				/// </summary>
				public static void RequestInterstitial()
				{
					string adInterstitialUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
	if (interstitial != null) interstitial.Destroy();
	interstitial = new InterstitialAd(adInterstitialUnitId);
	AdRequest request = new AdRequest.Builder().AddTestDevice(AdRequest.TestDeviceSimulator)
															.AddTestDevice("TEST_DEVICE_ID_1")  // My Device
															.AddTestDevice("TEST_DEVICE_ID_2")
															.AddTestDevice("TEST_DEVICE_ID_3")
															.AddTestDevice("TEST_DEVICE_ID_4")
															.AddTestDevice("TEST_DEVICE_ID_5")
														   .Build();
	interstitial.LoadAd(request);
				}
				
				public void rateButton()
				{
				Application.OpenURL("https://play.google.com/store/apps/details?id=exampleGames.Ludo.Parchis");
				}

				public void moreGamesButton()
				{
				Application.OpenURL("https://play.google.com/store/apps/details?id=exampleGames.BattleShips");
				}

				public void fbButton()
				{
				Application.OpenURL("https://www.facebook.com/ExampleGamesPage/");
				}

				public void yesButton ()
				{
						Application.Quit ();
				}
				
				public void noButton ()
				{
						quitPanel.SetActive (false);
						Panel.SetActive (true);
				}
				
				public void langChangeButton (string LangClicked)  
				{
			PlayerPrefs.SetString("language",LangClicked);
						mLang = MyLanguage.setLanguage ();		
						// Every panel is switched on around MyLanguage.setMenuText, then only the
						// main panel is left on. The text update therefore runs while all five
						// panels are active.
						dcPanel.SetActive (true);
						quitPanel.SetActive (true);
						Panel.SetActive (true);
						loadingPanel.SetActive (true);
			    	    langPanel.SetActive (true);
						MyLanguage.setMenuText (mLang);
						dcPanel.SetActive (false);
						quitPanel.SetActive (false);
						Panel.SetActive (true);
						loadingPanel.SetActive (false);
			     		langPanel.SetActive (false);
						// The flag sprite is loaded from Resources under flags/ by the same
						// language code that was saved.
						GameObject.Find ("Flag").GetComponent<Image>().sprite=Resources.Load <Sprite> ("flags/"+LangClicked);
				}
					
			public void langPanelButton ()  
				{
					Panel.SetActive (false);
			    	langPanel.SetActive (true);
				}

		
		/// <summary>
		/// Stops the counter and the sign-in retry, drops any pending online code and returns to
		/// the main panel.
		/// </summary>
		public static void onRoomCanceled ()
		{
				CountUp.doCount = false;
				OnlineGame = "None";
				mySign.repeat = false;
				mainPanel ();
		}

		public static void signOnly ()
		{
        // "none" both calls signIn and starts mySign.co_signOnly; "true" does nothing.
        if(Logged=="false"||Logged=="none"){
				gPlugin.signIn ();}
        if(Logged=="none"){
        mySign.co_signOnly ();}
		}
		
		public void signButton ()
		{
				// Logged is set to "true" right after the sign-in call, before any result arrives.
				if (logged == "false"||logged=="none") {
						gPlugin.signIn ();
						logged = "true";
				} else {
						signoutButton ();
				}
		}	
		public void signOnlyButton ()
		{
				gPlugin.signInOnly ();
		}
		
		public void signOnlySuccess ()
		{
				myLoadingText.text = mLang [13];
				logged = "true";	
				// Each pending action is wrapped in an empty catch, so a throwing call still lets
				// OnlineGame reset to "None" below.
				if (OnlineGame == "QG") 
						try {
								gPlugin.quickGame ();
						} catch {
						} 
				if (OnlineGame == "FI")
						try {
								gPlugin.inviteFriend ();	
								onlineButton ();
						} catch {
						};
				if (OnlineGame == "FA")
						try {
								gPlugin.inviteAccept ();	
								onlineButton ();
						} catch {
						};
				OnlineGame = "None";
		}
		
		public void signOnlyFailed ()
		{
      // Acts only while the loading panel is up: it shows a message chosen by connection state and
      // starts the sign-in retry.
      if(loadingP){
        if( myCheckConnection.HasConnection() ){
            myLoadingText.text = mLang [9];
        }
        else{
            myLoadingText.text = mLang[25];
        }
        mySign.co_signOnly ();
      }
		}
		
		public void playButton ()
		{		
				Application.LoadLevel ("InviteMenu");
				onlineGame = false;
		}
		public void loadingButton ()
		{		
				// loadingP makes Escape cancel the search instead of opening the quit prompt.
				loadingP = true;
				Panel.SetActive (false);
				loadingPanel.SetActive (true);
				onlineGame = true;
		}
		public void quickGame ()
		{
			    
				if (logged == "true") {
						OnlineGame = "QG";

						// When signed in, the quick game starts through StaticCoroutine; otherwise
						// the "QG" code waits for signOnlySuccess after sign-in.
						StaticCoroutine.DelayQuickGame ();
						
				} else {
						myLoadingText.text = mLang [9];
						OnlineGame = "QG";
						signOnlyButton ();
				}
		}
		
		public void quickGameButton ()
		{
				// Any previous room is left before the code is set and the loading panel shown.
				gPlugin.leaveRoom ();
				OnlineGame = "QG";
				loadingButton ();
				mySign.co_checkFriendProgress (this);
		}
		
		public void inviteFriend ()
		{
				if (logged == "true") {
						gPlugin.inviteFriend ();
						CountUp.doCount = false;
			onlineButton();
				} else {
						OnlineGame = "FI";
						myLoadingText.text = mLang [9];
						signOnlyButton ();
				}
		}
		
		public void inviteFriendButton ()
		{
				gPlugin.leaveRoom ();
				OnlineGame = "FI";
				loadingButton ();
				mySign.co_checkFriendProgress (this);
				
		}
		
		public void inviteAccept ()
		{
				if (logged == "true") {
						gPlugin.inviteAccept ();
			onlineButton();
				} else {
						OnlineGame = "FA";
						myLoadingText.text = mLang [9];
						signOnlyButton ();
				}
		}
		public void inviteAcceptButton ()
		{
				gPlugin.leaveRoom ();
				OnlineGame = "FA";
				loadingButton ();
				mySign.co_checkFriendProgress (this);
		}
		
		public void signoutButton ()
		{
				gPlugin.signOut ();
				logged = "false";
				
		}
		
		public void achievmentButton ()
		{
				// Without sign-in, this falls through to signButton, which starts sign-in but does
				// not open the list.
				if (logged == "true") {
						gPlugin.achievements ();
				} else {
						signButton ();
				} 
				
		}
		
		public void leaderboardButton ()
		{
				if (logged == "true") {
						gPlugin.leaderBoards ();
				} else {
						signButton ();
				}
		}
		
		/// <summary>
		/// Unlike onlineButton, this also leaves the room and clears loadingP.
		/// </summary>
		public static void mainPanel ()
		{
				gPlugin.leaveRoom ();
				quitPanel.SetActive (false);
				Panel.SetActive (true);
				loadingPanel.SetActive (false);
				loadingP = false;
				dcPanel.SetActive (false);
		}
		
		public void onlineButton ()
		{
				dcPanel.SetActive (false);
		    	quitPanel.SetActive (false);
				Panel.SetActive (true);
				loadingPanel.SetActive (false);
		}
}
