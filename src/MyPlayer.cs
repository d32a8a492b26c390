/*
 * Holds one seat of a game: a color, whether a human plays it, and two names, all set by the
 * constructor and writable afterwards.
 */
using UnityEngine;

public class MyPlayer {

    public string color { get; set; }
    public bool human { get; set; }
    public string name { get; set; }
    public string onlineName { get; set; }

    public MyPlayer(string color, bool human, string name, string onlineName) {
        this.color = color;
        this.human = human;
        this.name = name;
        this.onlineName = onlineName;
    }
	
}
