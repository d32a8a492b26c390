// Stand-in for the game's Java side (the classes gPlugin names) with Google Play Games behind it:
// sign-in with the account the host sets, a room that waits for one peer, packets, achievements and
// leaderboards kept in memory. Callbacks go back through UnitySendMessage to "GameManager", as on a
// device. The Peer* methods are the other player's side, for the host and tests. Each call prints a line.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace Java
{
    public class SimpleIntentService
    {
        public static SimpleIntentService mContext = new SimpleIntentService();
        /// <summary>The Play Games account on the device: none by default, so sign-in fails.</summary>
        public static string account;
        public static string signedIn;
        /// <summary>The room: null when none, "waiting" for the peer, or "connected".</summary>
        public static string room;
        public static readonly List<string> calls = new List<string>();
        public static readonly List<byte[]> sent = new List<byte[]>();
        public static readonly HashSet<string> unlocked = new HashSet<string>();
        public static readonly Dictionary<string, int> increments = new Dictionary<string, int>();
        public static readonly Dictionary<string, int> bestScores = new Dictionary<string, int>();

        internal static void Log(string line)
        {
            calls.Add(line);
            Console.WriteLine("plugin: " + line);
        }

        static void Callback(string method, string message = "")
        {
            Player.UnitySendMessage("GameManager", method, message);
        }

        public static void myConnect()
        {
            if (account == null)
            {
                Log("sign-in failed: no account");
                Callback("signOnlyFailed");
                return;
            }
            signedIn = account;
            Log("signed in as " + account);
            Callback("signedIn", account);
            Callback("signOnlySuccess");
        }

        public static void myConnectOnly() { myConnect(); }

        public static void myDisconnect()
        {
            signedIn = null;
            Log("signed out");
        }

        static void OpenRoom(string kind)
        {
            if (signedIn == null)
            {
                Log(kind + " refused: not signed in");
                return;
            }
            room = "waiting";
            Log(kind + ": room open, waiting for a peer");
        }

        public static void quickGame() { OpenRoom("quick game"); }
        public static void friendInvite() { OpenRoom("friend invite"); }
        public static void acceptInvite() { OpenRoom("accept invite"); }

        public static void leaveRoom()
        {
            Log(room == null ? "leave room: no room" : "left the room");
            room = null;
        }

        public static void sendMessage(byte[] data)
        {
            // The packet is only recorded here and reaches no peer, while a Play Games room
            // delivers it to the other participants.
            sent.Add((byte[])data.Clone());
            Log("sent " + Encoding.UTF8.GetString(data));
        }

        public static void achievement(string id)
        {
            unlocked.Add(id);
            Log("achievement unlocked " + id);
        }

        public static void achievementInc(string id, int steps)
        {
            int n;
            increments.TryGetValue(id, out n);
            // Steps add up without limit in this stub, while Play Games stops an incremental
            // achievement at its total step count, where it unlocks.
            increments[id] = n + steps;
            Log("achievement " + id + " incremented to " + increments[id]);
        }

        public static void leaderBoard(string id, int score)
        {
            int best;
            if (!bestScores.TryGetValue(id, out best) || score > best) bestScores[id] = score;
            Log("leaderboard " + id + " score " + score + ", best " + bestScores[id]);
        }

        public static void achievements() { Log(signedIn == null ? "achievements: not signed in" : "achievements list shown"); }
        public static void leaderBoards() { Log(signedIn == null ? "leaderboards: not signed in" : "leaderboards list shown"); }
        public static void myApplicationPause(bool paused) { Log("application paused " + paused); }
        public static void myLog(string logData) { Log("log " + logData); }
        public static void testovaci() { Log("testovaci"); }
        public void nonStaticMethod() { Log("nonStaticMethod"); }

        /// <summary>The peer joins the open room.</summary>
        public static void PeerJoin()
        {
            if (room != "waiting")
            {
                Console.WriteLine("peer: no room is waiting");
                return;
            }
            room = "connected";
            Callback("roomConnected");
        }

        public static void PeerCancel()
        {
            room = null;
            Callback("roomCanceled");
        }

        public static void PeerSay(string packet)
        {
            if (room != "connected")
            {
                Console.WriteLine("peer: not in a room");
                return;
            }
            Callback("messageReceived", packet);
        }

        public static void PeerLeave()
        {
            room = null;
            Callback("peerLeft");
        }

        public static void PeerPause(bool paused)
        {
            Callback("enemyPaused", paused ? "true" : "false");
        }
    }

    public class MainActivity
    {
        public static MainActivity mContext = new MainActivity();
        public void myDefSound() { SimpleIntentService.Log("myDefSound"); }
    }
}
