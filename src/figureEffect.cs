/*
 * Draws a pulsing, spinning circle on a figure the player may move. Other code assigns the circle
 * and figure through getCircle and getFigure and sets loading. Update then keeps the circle on the
 * figure while it is this player's turn, the dice have been rolled and no figure is moving, and it
 * clears loading once these stop holding.
 */
using UnityEngine;

public class figureEffect : MonoBehaviour
{

    private GameObject circle;
    public bool loading;
    private GameObject figure;
    private float progressSize = 0.001f;
    private float size = 0.15f;
    private float rotSpeed = 0.9f;
    private bool increase = true;
    // Use this for initialization
    void Start()
    {
    }

    public GameObject getCircle
    {
        get { return circle; }
        set { circle = value; }
    }

    public GameObject getFigure
    {
        get { return figure; }
        set { figure = value; }
    }

    // Update is called once per frame
    void Update()
    {
        // Outside a valid turn the circle reference is also dropped, so circle must be assigned
        // again before loading is next set.
        if ((loading && MainMenu.onlineGame && !GameControl.finished && GameControl.MyColor == GameControl.whosTurn) ||
                (loading && !MainMenu.onlineGame && GameControl.Human))
        {
            if (loading && !MouseButton.CanRoll && !FigureMove.Moving)
            {
                // Online, scaling and placement still run while DelayCheck is not 1, but the
                // circle becomes visible only once it is.
                if (GameControl.DelayCheck == 1 || !MainMenu.onlineGame)
                {
                    circle.GetComponent<Renderer>().enabled = true;
                }
                // The pulse runs between 0.15 and 0.18 in steps of 0.001, 30 frames each way; the
                // spin adds 0.9 degrees per frame about world Y, which is one full turn every 400
                // frames.
                if (size >= 0.18f)
                {
                    increase = false;
                }
                if (size <= 0.15f)
                {
                    increase = true;
                }
                if (increase)
                {
                    size += progressSize;
                }
                else
                {
                    size -= progressSize;
                }
                circle.transform.localScale = new Vector3(size, size, size);
                circle.transform.position = figure.transform.position;
                circle.transform.Rotate(0, rotSpeed, 0, Space.World);
            }
            else
            {
                loading = false;
                circle.GetComponent<Renderer>().enabled = false;
            }
        }
        else
        {
            loading = false;
            if (circle != null)
            {
                circle.GetComponent<Renderer>().enabled = false;
                circle = null;
            }
        }
    }
}
