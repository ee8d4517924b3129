/*
 * Counts down minutes:seconds in real time. miliseconds is a 0 to 100 counter drained by deltaTime
 * times 100, so seconds drops once per real second. When minutes goes below zero, the timer stops
 * and tells MiniGame the time is up.
 */
using tk2dRuntime;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
    public tk2dTextMesh timer;
    public Text CtimerText;
    public float minutes = 5;
    public float seconds;
    float miliseconds;
    bool stop;


    void Update()
    {
        if (stop)
            return;

        // Starting at 5:00, the first frame borrows a minute, so the text shows 04:59 at once.
        if (miliseconds <= 0)
        {
            if (seconds <= 0)
            {
                minutes--;
                seconds = 59;
            }
            else if (seconds >= 0)
                seconds -= 1;
            miliseconds = 100;
        }
        miliseconds -= Time.deltaTime * 100;

        if (minutes < 0)
        {
            stop = true;
            minutes = 0;
            seconds = 0;
            timeComplete();

        }
        timer.text = string.Format("{0:00}:{1:00}", minutes, seconds);
    }

    void timeComplete()
    {
        (FindObjectOfType(typeof(MiniGame)) as MiniGame).gameComplete(0);
    }
}
