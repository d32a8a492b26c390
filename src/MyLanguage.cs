/*
 * Supplies localized UI strings and writes them into named scene objects. The chosen language is
 * kept in PlayerPrefs under the key "language". autoChange seeds it from the device language on
 * first run, and setLanguage reads it back and returns the matching string table. The set...Text
 * methods then copy entries from that table into Text components found by object name. Other
 * scripts keep the returned array as MainMenu.MLang and index it by number, so every table must
 * keep the same order; startChange swaps the flag sprite to match the stored choice.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyLanguage : MonoBehaviour {

		/// <summary>
		/// Index 0 is the language's own name and later positions are fixed messages: 8 labels an
		/// unclaimed color button, 13 is the loading text, 19 and 20 are yes and no, and 25 is the
		/// no-internet warning; callers use only these numbers.
		/// </summary>
		public static string[] English = new string[] { "English",      "Ludo Parchis",   	"Online Edition",	"Play",				"Online Game",	"Friend Invite",	"Accept Invite",	"Select players",	"SELECT",	    "Sign in with Google", 
                        "Ready",   "Waiting", "is on Turn", "Finding players", "Enemy disconnected", "has won!", "Did you like it?",	"ANDROID",  "Select color", "YES", "NO", "EXIT GAME ?", "EXIT TO MENU ?", "More Games", "Timed out!", "Turn on internet!", "WAITING FOR ENEMY"
                        };
		public static string[] Czech = new string[] { "Čeština",      "Člověče, nezlob se !",   	    "Online Edice",	    "Hrát",			   "Internetová Hra", "Pozvat Hráče",	"Přijmout Výzvu", "Vyberte hráče", "VYBRAT",	    "Přihlásit se",
                    "Připravený",   "Čekám", "je na tahu", "Hledání hráčů", "Protivník se odpojil", "vyhrál!", "Ohodnotit hru?",	"ANDROID", "Vyberte barvu", "ANO", "NE", "KONEC HRY ?", "NÁVRAT DO MENU ?", "Více her", "Čas vypršel!", "Zapněte Internet!", "Čekám na protihráče"
                    };
		public static string[] Slovak = new string[] { "Slovenčina",    "Človeče, nehnevaj sa !",   	    "Online Edícia",	"Hrať",			    "Internetová Hra", "Pozvať Hráčov",	"Prijať Výzvu",   "Vyberte hráča", "VYBRAŤ",	    "Prihlásiť sa",
                    "Pripravený",   "Čakám", "je na ťahu", "Hľadanie hráčov", "Protivník sa odpojil", "vyhral!", "Ohodnotiť hru?",	"ANDROID", "Vyberte farbu", "ÁNO", "NIE", "KONIEC HRY ?", "NÁVRAT DO MENU ?", "Viac hier", "Čas vypršal!", "Zapnite Internet!", "Čakám na protihráča"
                    };	
		public static string[] French = new string[] { "Français",	 "Ludo Parchis",	        "Edition en ligne",	"Jeu déconnecté",	"Jeu en ligne",	    "Inviter ami",		"Accepter invitation",	"Sélectionnez joueurs",	"SÉLECTÍONNER",	    "Connectez-vous à votre compte Google",
                    "prêt",  "attente",    "est au tour",  "Trouver joueurs",   "L'ennemi se détacher", "a gagné!",  "Avez-vous apprécié?",  	"ANDROID",  "Choisissez une couleur", "OUI", "NON", "QUITTER LE JEU ?", "RETOUR AU MENU ?",  "More Games", "Timed out!", "Vous n'avez pas  decimal connexion Internet!", "Attente de L'ennemi"
                    };

		public static string[] Spanish = new string[] { "Español",      "El Parchís",    "Edición en línea",	"Juego offline",   "Juego en línea",	    "Invitar a amigos",		"Aceptar invitación",	"Selecciona jugadores",	"SELECCÍONAR",	"Inicia sesión con tu cuenta de Google",
                        "listo",   "espera", "está en su turno", "Búsqueda de jugadores", "Adversario desconectado", "ha ganado!", "Te gustó?",   "ANDROID", "Elige un color", "SÍ", "NO", "SALIR DEL JUEGO ?", "SALIR AL MENÚ ?", "Más juegos", "Timed out!", "No dispones de conexón a Internet!", "A la espera de adversario"
                    };
		public static string[] German  = new string[] { "Deutsch",      "Mensch!",    "Online Edition",	"Offline Spiel",		"Online Spiel",	 "Freund Einladen",		"Einladungen",	"Wählen sie spieler",	"WÄHLEN",	   "Mit Google-Account einloggen",
                        "Bereit", "Warten", "du bist dran", "Spielersuche", "Gegner hat die Verbindung getrennt",   "hat gewonnen!", "Hat es dir gefallen?", "ANDROID", "Wählen Sie eine farbe", "JA", "NEIN", "SPIEL BEENDEN ?", "EXIT TO MENÜ ?", "Mehr Spiele", "Timed out!", "Sie sind nicht mid dem Internet verbunden!", "Warten auf den Gegner"
                    };
		public static string[] Polish = new string[] { "Polski",        "Chińczyk",    "Wydanie Online",	       "Grać",			 "Online Gra",	   "Zaproś przyjaciela",		"Akceptuj zaproś",	"Wybierz graczy",	   "WYBIERAĆ",	  "Zaloguj z Google",
                    "gotowy", "czekanie", "jest na zakręcie", "znalezienie graczy", "Przeciwnik odłączony",   "wygrał!", "Czy ci się to podoba?", "ANDROID", "Wybierz kolor", "TAK", "NIE", "WYJDŹ Z GRY ?", "WYJDŹ DO MENU ?", "Więcej gier", "Czas upłynął!", "Turn on internet!", "Oczekiwanie na przeciwnika"
                    };
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    // change flag         
    public static void startChange() {
        // GetString returns an empty string for a key that was never set, so before autoChange has
        // run the default flag stays in place.
        if (PlayerPrefs.GetString("language") != string.Empty) {
            // The stored value doubles as a resource path, so "Czech" loads the sprite at
            // flags/Czech from a Resources folder; GameObject.Find returns null for a missing or
            // inactive object, so an active Flag object must exist.
            GameObject.Find("Flag").GetComponent<Image>().sprite = Resources.Load<Sprite>("flags/" + PlayerPrefs.GetString("language"));
        }
    }
    // set language from the system automatically
    public static void autoChange() {
        // Seeding happens only once: after the first store this never overwrites the preference,
        // so a later change of device language has no effect until the key is changed or cleared.
        if (PlayerPrefs.GetString("language") == string.Empty)
        {
            // SystemLanguage enum names such as English, Czech or German match the strings
            // setLanguage compares against; any other device language is stored under its own enum
            // name too, such as Italian.
            PlayerPrefs.SetString("language", Application.systemLanguage.ToString());
        }
    }

    // change language
    public static string[] setLanguage(){
        // Running autoChange first guarantees the key is set before it is read, so the first
        // launch follows the device language.
        autoChange();
        string lang = PlayerPrefs.GetString("language");
        if (lang == "English" ) return English;
        if (lang == "Czech"   ) return Czech;
        if (lang == "Slovak"  ) return Slovak;
        if (lang == "French"  ) return French;
        if (lang == "Spanish" ) return Spanish;
        if (lang == "Polish"  ) return Polish;
        if (lang == "German"  ) return German;
        // Fallback for any stored name without a table: a device set to Italian stores "Italian"
        // and gets the English strings.
        return English;
    }

    // set text in main menu
    public static void setMenuText(string[] lang){
        // Each lookup throws a NullReferenceException if the named object is missing or inactive
        // at call time, so every listed element must be active when this runs; the same holds for
        // the other set...Text methods.
        GameObject.Find("LudoParchisText").GetComponent<Text>().text = lang[1];
        GameObject.Find("OnlineEditionText").GetComponent<Text>().text = lang[2];
        GameObject.Find("onlineText").GetComponent<Text>().text = lang[4];
        GameObject.Find("offlineText").GetComponent<Text>().text = lang[3];
        GameObject.Find("inviteFriendText").GetComponent<Text>().text = lang[5];
        GameObject.Find("acceptInviteText").GetComponent<Text>().text = lang[6];
        GameObject.Find("loadingText").GetComponent<Text>().text = lang[13];
        GameObject.Find("dcText").GetComponent<Text>().text = lang[14];
        GameObject.Find("yesText").GetComponent<Text>().text = lang[19];
        GameObject.Find("noText").GetComponent<Text>().text = lang[20];
        GameObject.Find("ExitGameText").GetComponent<Text>().text = lang[21];
        GameObject.Find("moreGamesText").GetComponent<Text>().text = lang[23];
    }

    // set text in invite menu
    public static void setInviteMenuText(string[] lang){
        GameObject.Find("SelectPlayersText").GetComponent<Text>().text = lang[7];
        GameObject.Find("readyText").GetComponent<Text>().text = lang[10];   
    }

    // set text in online invite menu
    public static void setOnlineInviteMenuText(string[] lang){ 
        GameObject.Find("SelectYourColor").GetComponent<Text>().text = lang[18];
        GameObject.Find("readyText").GetComponent<Text>().text = lang[10];
        // All four color buttons start labelled with entry 8, and OnlineInviteMenu reads a label
        // equal to that entry as an unclaimed color and any other label as the name of the player
        // who claimed it.
        GameObject.Find("redText").GetComponent<Text>().text = lang[8];
        GameObject.Find("greenText").GetComponent<Text>().text = lang[8];
        GameObject.Find("blueText").GetComponent<Text>().text = lang[8];
        GameObject.Find("yellowText").GetComponent<Text>().text = lang[8];
    }

    // set text in game
    public static void setGameText(string[] lang){
        GameObject.Find("yesText").GetComponent<Text>().text = lang[19];
        GameObject.Find("noText").GetComponent<Text>().text = lang[20];
        GameObject.Find("quitText").GetComponent<Text>().text = lang[22];
        GameObject.Find("likeText").GetComponent<Text>().text = lang[16];
    }
}
