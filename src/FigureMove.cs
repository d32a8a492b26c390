/*
 * Moves one game piece along a shared track of 44 squares plus per-colour finish lanes, whose
 * coordinates come from MyGameWay4p.myGW. A move starts from a click or from setMe: canMoveThis
 * validates it and kicks any opposing piece on the destination, and getPosition sets position to
 * the destination square. Update then glides the piece one square at a time, calling moveByOne on
 * each arrival until actualPosition reaches position. MouseButton.Now counts the steps left, and
 * the static moving flag blocks input while any piece animates. Squares are 1-based, so square n
 * lies at myGW[n - 1].
 */
using UnityEngine;

public class FigureMove : MonoBehaviour {
    public GameObject Target
    {
        get{ return target; }
        set{ target = gameObject; }
    }
    public Vector3 StartPosition
    {
        get { return startPosition; }
        set { startPosition = value; }
    }

    public int ActualPosition{
        get { return actualPosition; }
        set { actualPosition = value; }
    }
    public bool Finish{
        get { return finish; }
        set { finish = value; }
    }
    public bool FinishActual{
        get { return finishActual; }
        set { finishActual = value; }
    }
    public static bool Moving{
        get { return moving; }
        set { moving = value; }
    }

    private Transform kickThis
    {
        get;
        set;
    }
    private bool kickHim
    {
        get;
        set;
    }

    /// <summary>
    /// Set only while this piece is being moved; Update clears it when the steps run out.
    /// </summary>
    private GameObject target;
    public bool home = true;
    /// <summary>
    /// Point the piece is currently gliding to; setPositions replaces this initial value with the
    /// colour's entry square.
    /// </summary>
    private Vector3 targetPosition = new Vector3(-4.175f, -8.0f, 0.67f);
    private Vector3 startPosition = Vector3.zero;
    /// <summary>
    /// position is the destination square of the current move, and actualPosition is the square
    /// reached so far. Both start at the colour's offset: red 0, green 11, blue 22, yellow 33.
    /// </summary>
    private int position;
    private int actualPosition;
    private float speed = 5.0f;
    private static bool moving = false;
    /// <summary>
    /// finish marks that the destination has wrapped past square 44, and finishActual that the
    /// piece itself has; the lane offsets apply only once these are set.
    /// </summary>
    private bool finish;
    private bool finishActual;
    private byte[] figurePacket;
    private bool set;
    private float journeyLength;
    private float startTime;
    private float kStartTime;


    // Use this for initialization
    void Start()
    {
        startPosition = transform.position;
        kickThis = null;
        kickHim = false;
    }

    void OnMouseDown()
    {
        // Online, clicks count only on this device's colour once GameControl.DelayCheck is 1;
        // offline, they count when GameControl.Human is set.
        if ((GameControl.DelayCheck == 1 && MainMenu.onlineGame && GameControl.MyColor == GameControl.whosTurn) || (!MainMenu.onlineGame && GameControl.Human)){
            // position == actualPosition means this piece is not mid-move; in addition, no roll
            // may be pending and no piece may be moving.
            if (position == actualPosition && !MouseButton.CanRoll && !moving){
                target = gameObject;
                if (canMoveThis()){
                    // The opponent learns which piece moved from its name sent as UTF-8, and
                    // DelayCheck is cleared so no second click is taken.
                    if (MainMenu.onlineGame){
                        GameControl.DelayCheck = 0;
                        figurePacket = System.Text.Encoding.UTF8.GetBytes(target.name);
                        gPlugin.Send(figurePacket);
                    }
                    home = false;
                    getPosition();
                    startTime = Time.time;
                    journeyLength = Vector3.Distance(target.transform.position, targetPosition);
                }else{
                    target = null;
                }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The loop body runs only on the first Update, setting the entry-square target if the
        // track exists by then.
        while(!set){
            if(MyGameWay4p.Created){
                setPositions();
            }
            set = true;
        }
        // Slides a kicked piece back to its start position, reusing this mover's journeyLength.
        if(kickHim && kickThis != null && kickThis.transform.position != kickThis.GetComponent<FigureMove>().startPosition){
            float distCovered = (Time.time - kStartTime) * speed;
            float fracJourney = distCovered / journeyLength;
            // Lerping from the current position with a fraction that grows each frame closes in on
            // the goal and lands on it once the fraction reaches 1. Vector3 == compares with a
            // small tolerance, so the arrival checks do fire.
            kickThis.transform.position = Vector3.Lerp(kickThis.transform.position, kickThis.GetComponent<FigureMove>().startPosition, fracJourney);
        }
        if (kickHim == true && kickThis != null && kickThis.transform.position == kickThis.GetComponent<FigureMove>().startPosition){
            kickThis = null;
            kickHim = false;
        }
        if (target != null && target.transform.position != targetPosition){
            moving = true;
            float distCovered = (Time.time - startTime) * speed;
            float fracJourney = distCovered / journeyLength;
            target.transform.position = Vector3.Lerp(target.transform.position, targetPosition, fracJourney);
        }    
        // On arrival at a square during the last step (Now == 1), a pending kick is applied again,
        // which starts the return slide and the kick sound; moveByOne then advances or finishes
        // the move.
        if (target != null && target.transform.position == targetPosition && MouseButton.Now >= 1){
            if (MouseButton.Now == 1 && kickThis != null){
                kicked(kickThis);
                kickHim = true; 
                GameObject soundKick = GameObject.Find("Kick");
                soundKick.audio.Play();
            }
            if(MouseButton.Now == 1){
                GameControl.tah--;
            }
            moveByOne();
        }
        // Now reaches 0 only after the final moveByOne, so this releases the piece and the shared
        // moving lock.
        if(target != null && target.transform.position == targetPosition && MouseButton.Now == 0){
            target = null;
            moving = false;
        }

    }

    /// <summary>
    /// Starts a move the same way a click does, but without the input, turn-lock or network checks;
    /// the computer players call it.
    /// </summary>
    public void setMe(){
        target = gameObject;
            if (canMoveThis()){
                home = false;
                getPosition();
                startTime = Time.time;
                journeyLength = Vector3.Distance(target.transform.position, targetPosition);
            }
            else{
                target = null;
            }
    }

    private void getPosition(){
        // Leaving home moves exactly one square, onto the colour's entry square, and forces Now to
        // 1 whatever was rolled. For example, a green piece at home has position 11, which becomes
        // 12, the square setPositions already targets at myGW[11].
        if (target.transform.position == startPosition){
            position += 1;
            MouseButton.Now = 1;
        }
        else{
            position += MouseButton.Now;
        }
        // Passing square 44 wraps non-red colours back toward square 1; red needs no wrap because
        // its lane continues straight after 44.
        if (position > 44 && !target.GetComponent<FigureMove>().finishActual){
            target.GetComponent<FigureMove>().finish = true;
            if (target.name.Contains("green")){
                position -= 44;
            }
            if (target.name.Contains("blue")){
                position -= 44;
            }
            if (target.name.Contains("yellow")){
                position -= 44;
            }
        }
        // After wrapping, squares past the colour's entry map into its lane: green 12 becomes 49,
        // blue 23 becomes 53 and yellow 34 becomes 57, while red's lane is 45 to 48.
        if (target.name.Contains("green") && position > 11 && target.GetComponent<FigureMove>().finish && position <= 44){
            position += 37;
        }
        if (target.name.Contains("blue") && position > 22 && target.GetComponent<FigureMove>().finish && position <= 44){
            position += 30;
        }
        if (target.name.Contains("yellow") && position > 33 && target.GetComponent<FigureMove>().finish && position <= 44){
            position += 23;
        }
    }

    private void moveByOne(){
        bool stepOne = true;
        startTime = Time.time;
        // The first step off square 44 takes non-red pieces to square 1 and red to 45; clearing
        // stepOne makes this count as the single step. For example, blue on 43 rolling 3 gets
        // position 46, wrapped to 2, and steps 44, 1, 2.
        if (actualPosition >= 44 && !target.GetComponent<FigureMove>().finishActual){
            target.GetComponent<FigureMove>().finishActual = true;
            if (target.name.Contains("green")){
                actualPosition = 1;
            }
            if (target.name.Contains("blue")){
                actualPosition = 1;
            }
            if (target.name.Contains("yellow")){
                actualPosition = 1;
            }
            stepOne = false;
            if (target.name.Contains("red")){
                actualPosition += 1;
            }
        }
        if (stepOne){
            actualPosition += 1;
        }
        if (target.name.Contains("green") && actualPosition > 11 && target.GetComponent<FigureMove>().finishActual && actualPosition <= 44){
            actualPosition += 37;
        }
        if (target.name.Contains("blue") && actualPosition > 22 && target.GetComponent<FigureMove>().finishActual && actualPosition <= 44){
            actualPosition += 30;
        }
        if (target.name.Contains("yellow") && actualPosition > 33 && target.GetComponent<FigureMove>().finishActual && actualPosition <= 44){
            actualPosition += 23;
        }
        // myGW is 0-based, hence the -1.
        targetPosition = MyGameWay4p.myGW[actualPosition - 1].positionCoords;
        journeyLength = Vector3.Distance(target.transform.position, targetPosition);
        // Reaching the destination unlocks moving and re-enables rolling; the decrement below lets
        // Update release the piece once Now is 0.
        if (actualPosition == position){
            moving = false;
            MouseButton.CanRoll = true;
        }
        GameObject soundMove = GameObject.Find("Move");
        soundMove.audio.Play();
        MouseButton.Now -= 1;
    }

    /// <summary>
    /// Adds the colour's offset to both counters and targets the entry square at myGW[offset]. Both
    /// counters must be 0 beforehand, or the offset accumulates.
    /// </summary>
    private void setPositions(){
        if (name.Contains("red")){
            targetPosition = MyGameWay4p.myGW[actualPosition].positionCoords;
        }
        if (name.Contains("blue")){
            actualPosition += 22;
            position += 22;
            targetPosition = MyGameWay4p.myGW[actualPosition].positionCoords;
        }
        if (name.Contains("green")){
            actualPosition += 11;
            position += 11;
            targetPosition = MyGameWay4p.myGW[actualPosition].positionCoords;
        }
        if (name.Contains("yellow")){
            actualPosition += 33;
            position += 33;
            targetPosition = MyGameWay4p.myGW[actualPosition].positionCoords;
        }
    }

    /// <summary>
    /// Checks a move against the current dice and, as a side effect, kicks an opposing piece found
    /// on the destination. nowOnStart gets the lane offsets added and the 44 wrap subtracted, so
    /// actualPosition + nowOnStart - 1 is the destination's myGW index.
    /// </summary>
    public bool canMoveThis(){
        if (target.name.Contains(GameControl.whosTurn)){
            int nowOnStart = MouseButton.Now;
            if (target.name.Contains("green") && actualPosition + nowOnStart > 11 && target.GetComponent<FigureMove>().finishActual && actualPosition <= 44){
                nowOnStart += 37;
            }
            if (target.name.Contains("blue") && actualPosition + nowOnStart > 22 && target.GetComponent<FigureMove>().finishActual && actualPosition <= 44){
                nowOnStart += 30;
            }
            if (target.name.Contains("yellow") && actualPosition + nowOnStart > 33 && target.GetComponent<FigureMove>().finishActual && actualPosition <= 44){
                nowOnStart += 23;
            }
            // The limits are the last lane squares, red 48, green 52, blue 56 and yellow 60, and a
            // roll that would pass them is refused. For example, green on 10 after wrapping and
            // rolling 3 gives 3 + 37 = 40 and index 49, under 52, so the move is allowed.
            if (actualPosition + nowOnStart - 1 >= 48 && target.name.Contains("red")){
                return false;
            }
            if (actualPosition + nowOnStart - 1 >= 52 && target.name.Contains("green")){
                return false;
            }
            if (actualPosition + nowOnStart - 1 >= 56 && target.name.Contains("blue")){
                return false;
            }
            if (actualPosition + nowOnStart - 1 >= 60 && target.name.Contains("yellow")){
                return false;
            }
            if (actualPosition + nowOnStart > 44 && !target.GetComponent<FigureMove>().finishActual){
                if (target.name.Contains("green")){
                    nowOnStart -= 44;
                }
                if (target.name.Contains("blue")){
                    nowOnStart -= 44;
                }
                if (target.name.Contains("yellow")){
                    nowOnStart -= 44;
                }
            }
            // A piece at home may leave only on a 6.
            if (MouseButton.Now == 6 || target.transform.position != startPosition)
            {
                // Siblings under the same parent are scanned for one standing on the destination
                // that is not at home; a piece at home checks its entry square by using an offset
                // of 1.
                foreach (Transform t in transform.parent){
                    if (target.transform.position == startPosition){
                        nowOnStart = 1;
                    }
                    if (MyGameWay4p.myGW[actualPosition + nowOnStart - 1].positionCoords == t.GetComponent<FigureMove>().transform.position && !t.GetComponent<FigureMove>().home){
                        // Landing on one's own colour is refused, while a piece of any other
                        // colour is sent home at once and recorded in kickThis.
                        if (t.name.Contains(GameControl.whosTurn)){
                            return false;
                        }
                        kickThemAllAchiev();
                        kickThis = t;
                        kicked(t);
                    }
                }
                return true;
            }
            return false;
        }
        return false;
    }
    /// <summary>
    /// Reports full progress on the kick achievement when MainMenu.Logged holds the string "true";
    /// the callback ignores the result.
    /// </summary>
    private void kickThemAllAchiev(){
        if (MainMenu.Logged == "true"){
            Social.ReportProgress(MainMenu.KickThemAll, 100, delegate(bool success){
                return;
            });
        }
    }
    /// <summary>
    /// Sends the other piece home. Its counters are zeroed before setPositions re-adds its colour
    /// offset, and kStartTime starts the slide-back in Update.
    /// </summary>
    private void kicked(Transform kicked){
        kStartTime = Time.time;
        kicked.GetComponent<FigureMove>().home = true;
        kicked.GetComponent<FigureMove>().position = 0;
        kicked.GetComponent<FigureMove>().actualPosition = 0;
        kicked.GetComponent<FigureMove>().setPositions();
        kicked.GetComponent<FigureMove>().finish = false;
        kicked.GetComponent<FigureMove>().finishActual = false;
    }
}
