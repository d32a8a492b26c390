using UnityEngine;

/// <summary>
/// Loading bar that widens in steps and starts over once it reaches full width.
/// </summary>
public class ProgressBar : MonoBehaviour
{
    private GameObject PB;
    private RectTransform rt;
    private float progressSize = 0.5f;
    private float count;
    // Use this for initialization
    void Start()
    {
        PB = GameObject.Find("ProgressBar");
        rt = PB.GetComponent<RectTransform>();
            rt.sizeDelta = new Vector2(1f, 20f);
            count = Time.time;
    }

    // Update is called once per frame
    void Update()
    {
        // Grows 0.5 units about every 0.1 seconds, so going from 1 to 283 takes roughly 564 steps,
        // near 56 seconds.
        if (rt.rect.width < 283f && Time.time - count > 0.1)
        {
            count = Time.time;
            rt.sizeDelta = new Vector2(rt.rect.width + progressSize, 20f);
        }
        // Exact compare works because starting at 1 and adding 0.5 reaches 283 without rounding
        // error.
        if (rt.rect.width == 283f)
        {
            rt.sizeDelta = new Vector2(1f, 20f);
        }
    }
}
