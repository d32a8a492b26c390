// The host: stands where the Unity player and the device would be. It builds the scenes, runs frames
// and turns typed commands into a player's input, the peer's doings and the device's settings.
using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Java;

public static class Host
{
    /// <summary>
    /// The running server, or null while the internet is off. Internet closes it before it opens a
    /// new one, so at most one server listens at a time.
    /// </summary>
    static HttpListener listener;

    /// <summary>Builds the Menu scene, with the internet on; its Start runs on the first frame.</summary>
    public static void Launch()
    {
        // Player.Load looks the builder up by name, so the scenes must be registered before the
        // Menu is loaded.
        Scenes.Register();
        // The server starts before the Menu is built, so myCheckConnection.address points at a
        // live server before any scene script runs.
        Internet(true);
        Player.Load("Menu");
    }

    /// <summary>"Internet" is a small web server on this machine that the connection check asks.</summary>
    public static void Internet(bool on)
    {
        // Turning off and turning on both drop the current server first. Closing it makes its
        // pending GetContext throw, which ends that server's loop.
        if (listener != null) listener.Close();
        listener = null;
        if (!on) return;
        // Binding to port 0 lets the system pick a free port. The probe is stopped at once so that
        // HttpListener can take that port.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        var server = new HttpListener();
        server.Prefixes.Add("http://127.0.0.1:" + port + "/");
        server.Start();
        listener = server;
        // The connection check is sent to the same address that the server listens on.
        myCheckConnection.address = "http://127.0.0.1:" + port + "/";
        Task.Run(() =>
        {
            // Each request is answered by closing its response, which sends an empty reply with
            // the default status 200.
            while (server.IsListening)
            {
                try { server.GetContext().Response.Close(); }
                catch (Exception) { return; }
            }
        });
    }

    public static void Command(string line)
    {
        // Empty entries are dropped, so repeated spaces do not make empty words.
        var w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        string arg = w.Length > 1 ? w[1] : null;
        // A touch anywhere but on the on-screen keyboard closes it.
        if ((w[0] == "click" || w[0] == "tap") && TouchScreenKeyboard.current != null) TouchScreenKeyboard.current.active = false;
        // The switch key is the first word, with "!" added when no argument follows. So "show"
        // becomes "show!" and matches, while "show x" or a bare "wait" matches no case and is
        // reported as unknown.
        switch (w[0] + (w.Length > 1 ? "" : "!"))
        {
            case "click":
                var button = Find(arg);
                // The method runs as a frame's input, after Start and the queued messages and
                // before Update. Any words after the method name are joined with single spaces and
                // passed as one argument.
                if (button != null && w.Length > 2) Player.Frame(() => button.SendMessage(w[2], w.Length > 3 ? string.Join(" ", w.Skip(3)) : null));
                else if (button != null) Console.WriteLine("click needs a method");
                return;
            case "tap":
                var target = Find(arg);
                // Offsets are read only when both dx and dy are given. "tap dicec 0 300" puts the
                // touch down at (360, 640) and lifts it at (360, 940). With only one number, the
                // touch does not move.
                if (target != null) Player.Tap(target, w.Length > 3 ? float.Parse(w[2], CultureInfo.InvariantCulture) : 0, w.Length > 3 ? float.Parse(w[3], CultureInfo.InvariantCulture) : 0);
                return;
            case "key":
                KeyCode key;
                // Key names match KeyCode names in any case, as in "key escape".
                if (Enum.TryParse(arg, true, out key)) Player.PressKey(key); else Console.WriteLine("unknown key: " + arg);
                return;
            case "type":
                var keyboard = TouchScreenKeyboard.current;
                if (keyboard == null || !keyboard.active) { Console.WriteLine("no keyboard is open"); return; }
                // Substring(5) drops "type " from the trimmed line and keeps the rest exactly as
                // typed, inner spaces included.
                keyboard.text = line.Trim().Substring(5);
                // One frame runs with the keyboard still open and holding the new text, so scripts
                // can read it before it closes.
                Player.Frame();
                keyboard.active = false;
                return;
            case "pause!": Player.Pause(true); return;
            case "resume!": Player.Pause(false); return;
            case "wait":
                double seconds;
                // An argument that is not a number breaks out of the switch to the unknown-command
                // message.
                if (!double.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) break;
                // The frame count is the seconds divided by Time.frame, rounded. If a frame were
                // 0.02 s, "wait 1" would run 50 frames. The loop stops early once the player
                // quits.
                for (int i = 0; i < Math.Round(seconds / Time.frame) && !Player.quit; i++) Player.Frame();
                return;
            case "show!": Show(); return;
            case "language":
                SystemLanguage language;
                if (!Enum.TryParse(arg, true, out language)) break;
                Application.systemLanguage = language;
                return;
            case "account": SimpleIntentService.account = arg; return;
            case "internet":
                if (arg != "on" && arg != "off") break;
                Internet(arg == "on");
                return;
            case "peer":
                // A peer action that is not recognised falls through to the unknown-command
                // message. A recognised one is followed by a frame, so the callback queued through
                // UnitySendMessage is delivered.
                if (!Peer(w)) break;
                Player.Frame();
                return;
        }
        Console.WriteLine("unknown command: " + line.Trim());
    }

    static bool Peer(string[] w)
    {
        // The action is the word after "peer", plus the next word if there is one. So "peer pause
        // on" gives "pause on", while "peer join x" gives "join x" and is not recognised.
        string what = w[1] + (w.Length > 2 ? " " + w[2] : "");
        if (what == "join") SimpleIntentService.PeerJoin();
        else if (what == "cancel") SimpleIntentService.PeerCancel();
        else if (what == "leave") SimpleIntentService.PeerLeave();
        else if (what == "pause on" || what == "pause off") SimpleIntentService.PeerPause(w[2] == "on");
        else if (w[1] == "say" && w.Length > 2) SimpleIntentService.PeerSay(string.Join(" ", w.Skip(2)));
        else return false;
        return true;
    }

    static GameObject Find(string name)
    {
        var o = name == null ? null : GameObject.Find(name);
        // The caller gets null and does nothing more.
        if (o == null) Console.WriteLine("no active object " + name);
        return o;
    }

    /// <summary>The screen: every active text, the die, each piece's square and the locked buttons.</summary>
    public static void Show()
    {
        Console.WriteLine("scene " + Player.scene);
        // Texts are listed first, then widths, then sprites. An object that has more than one of
        // these components gets a line for each.
        foreach (var o in Player.Objects.Where(o => o.activeInHierarchy && o.GetComponent<Text>() != null))
            Console.WriteLine("  " + o.name + ": " + o.GetComponent<Text>().text);
        foreach (var o in Player.Objects.Where(o => o.activeInHierarchy && o.GetComponent<RectTransform>() != null))
            Console.WriteLine("  " + o.name + ": " + o.GetComponent<RectTransform>().rect.width + " wide");
        foreach (var o in Player.Objects.Where(o => o.activeInHierarchy && o.GetComponent<Image>() != null))
            Console.WriteLine("  " + o.name + ": " + o.GetComponent<Image>().sprite);
        var dice = GameObject.Find("dicec");
        if (dice != null)
        {
            // The die's colour is found by comparing its first material's colour with each
            // colour's "D" material. No match gives null, which is printed as "blank".
            var color = Scenes.colors.FirstOrDefault(c => Resources.Load<Material>("Materials/" + c + "D").color.Equals(dice.GetComponent<Renderer>().materials[0].color));
            var t = dice.transform;
            // Entry k is the direction that points up when face k+1 is on top. If t.up is the one
            // within 35 degrees of world up, the index is 2 and the face is 3. When no direction
            // is that close, FindIndex gives -1 and the face prints as 0.
            var up = new[] { t.forward * -1, t.right * -1, t.up, -t.up, t.right, t.forward };
            int face = Array.FindIndex(up, v => Vector3.Angle(v, Vector3.up) <= 35) + 1;
            Console.WriteLine("  die: " + face + ", " + (color ?? "blank"));
        }
        foreach (var f in GameObject.FindGameObjectsWithTag("Figures"))
        {
            var fm = f.GetComponent<FigureMove>();
            bool ring = Player.Objects.Any(c => c.name.StartsWith("Circle") && c.GetComponent<Renderer>().enabled && c.transform.position == f.transform.position);
            // ActualPosition is printed less one as the square number. "ring" means an enabled
            // Circle stands at exactly the piece's position.
            Console.WriteLine("  " + f.name + ": " + (fm.home ? "home" : "square " + (fm.ActualPosition - 1)) + (GameControl.atRest(f) ? "" : ", moving") + (ring ? ", ring" : ""));
        }
        // Lists buttons that are active but not interactable.
        var locked = Player.Objects.Where(o => o.activeInHierarchy && o.GetComponent<Button>() != null && !o.GetComponent<Button>().interactable).Select(o => o.name);
        if (locked.Any()) Console.WriteLine("  locked: " + string.Join(" ", locked));
    }
}
