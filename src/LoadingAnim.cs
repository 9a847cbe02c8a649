/*
 * Cycles the Text on the same object through texts, one step every delta seconds of unscaled time,
 * so it keeps animating even while Time.timeScale is zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingAnim : MonoBehaviour
{
    public float delta = 0.5f;
    public string[] texts;
    private float nextTime;
    private int i;
    private Text txt;
    private void Awake()
    {
        txt = GetComponent<Text>();
        txt.text = texts[i];
        nextTime = Time.unscaledTime + delta;
    }


    private void Update()
    {
        if (nextTime < Time.unscaledTime)
        {
            // Modulo wraps back to the first text; with three texts the index runs 0, 1, 2, 0.
            i = (i + 1) % texts.Length;
            txt.text = texts[i];
            nextTime = Time.unscaledTime + delta;
        }
    }
}
