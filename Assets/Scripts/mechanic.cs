/*
 * Keeps the run's shared state in static fields that other scripts read and set directly. Update
 * finds the camera's segment, slows gamespeed to zero after gameover, adds to the score while
 * playing, and drains the score while reset is set. restart is the coroutine started on a hit: it
 * ends the instructions, waits two seconds to show the end screen, then waits two more before
 * counting the play, checking scores and achievements, and showing the menu. startNewGame, called
 * from the new-game button, hides the menu, runs the background backwards and starts the score
 * drain.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class mechanic : MonoBehaviour
{
    [NonSerialized]
    public static bool ingame;

    [NonSerialized]
    public static bool startgame = true;

    [NonSerialized]
    public static int durchlauf = -1;

    [NonSerialized]
    public static int segmentonair;

    [NonSerialized]
    public static bool gameover;

    [NonSerialized]
    public static bool reset;

    [NonSerialized]
    public static bool endscreen;

    [NonSerialized]
    public static int score;

    [NonSerialized]
    public static float scoredouble;

    [NonSerialized]
    public static int highscore;

    [NonSerialized]
    public static float rest;

    [NonSerialized]
    public static float abweichung;

    [NonSerialized]
    public static float multiplikator;

    [NonSerialized]
    public static float scorereset;

    public GameObject playerControlls;

    public virtual void Start()
    {
        ingame = true;
    }

    public virtual void Update()
    {
        // C# % takes the sign of the dividend. For example, with campos -25 and abstand 10, rest
        // is -5 and the segment is (int)2.5 + 2 = 4.
        rest = cameramove.campos % -buildworld.abstand;
        segmentonair = (int)(cameramove.campos / -buildworld.abstand);
        segmentonair += 2;
        if (gameover)
        {
            // A special press during gameover sets gamespeed to 2 once and clears the flag.
            // Otherwise speed falls by 5 per second, so from 2 it reaches the clamp at 0 in 0.4 s.
            if (controller.special)
            {
                cameramove.gamespeed = 2f;
                controller.special = false;
            }
            else
            {
                cameramove.gamespeed -= Time.deltaTime * 5f;
            }
            if (cameramove.gamespeed < 0f)
            {
                cameramove.gamespeed = 0f;
            }
            bgmove.speed = cameramove.gamespeed;
        }
        if (!gameover)
        {
            // The base score is 2 points per second, and only while gamespeed is above 1 and at
            // most 2.
            if (cameramove.gamespeed <= 2f && cameramove.gamespeed > 1f)
            {
                scoredouble += 2f * Time.deltaTime;
            }
            if (controller.special)
            {
                scoredouble += multiplikator * Time.deltaTime;
                // While special is held, the bonus grows by 500 per second until it passes 100,
                // which takes about 0.2 s, and then by 10000 per second. Releasing special resets
                // it to zero.
                if (multiplikator <= 100f)
                {
                    multiplikator += Time.deltaTime * 500f;
                }
                else if (multiplikator > 100f)
                {
                    multiplikator += Time.deltaTime * 10000f;
                }
            }
            else
            {
                multiplikator = 0f;
            }
            score = (int)scoredouble;
        }
        if (reset)
        {
            // The drain rate is fixed from the score captured in startNewGame, so the old score
            // empties in about five seconds. Any value below 1 snaps to zero.
            scoredouble -= scorereset / 5f * Time.deltaTime;
            if (scoredouble < 1f)
            {
                scoredouble = 0f;
            }
        }
    }

    public static IEnumerator restart()
    {
        // Only the instructions lookup is checked for null before use.
        ControlInstructions controlInstructions = (ControlInstructions)UnityEngine.Object.FindObjectOfType(typeof(ControlInstructions));
        if (controlInstructions != null)
        {
            controlInstructions.endInstructions();
        }
        camshake.reset = true;
        durchlauf++;
        buildworld.addend();
        ingame = false;
        yield return new UnityEngine.WaitForSeconds(2f);
        endscreen = true;
        gameover = false;
        bgmove.speed = 1f;
        yield return new UnityEngine.WaitForSeconds(2f);
        // The play is counted first, so the achievement and buy-menu checks below include this
        // run. On the fifth play the counter reads 5.
        increasePlayCounter();
        doHighscoreChecks();
        doArchievementChecks();
        menu.einblenden = true;
        showBuyMenuIfPlayedEnoughTimes();
        stopEveryplayRecording();
        setIsActiveOfPlayerControls(false);
    }

    private static void doHighscoreChecks()
    {
        score_gui score_gui = (score_gui)UnityEngine.Object.FindObjectOfType(typeof(score_gui));
        // The badge and the stored value change only when the score is strictly higher, so a tie
        // keeps the old highscore.
        if (score > PlayerPrefs.GetInt("highscore", 0))
        {
            score_gui.setVisibilityOfHighscoreBadge(true);
            PlayerPrefs.SetInt("highscore", score);
        }
        StuntmanSocialJS.postScore(score);
    }

    private static void doArchievementChecks()
    {
        StuntmanSocialJS.unlockFirstJump();
        if (score >= 10000)
        {
            StuntmanSocialJS.unlockEarn10k();
        }
        if (score >= 100000)
        {
            StuntmanSocialJS.unlockEarn100k();
        }
        int playCounter = getPlayCounter();
        if (playCounter >= 100)
        {
            StuntmanSocialJS.unlockDie100();
        }
        if (playCounter >= 1000)
        {
            StuntmanSocialJS.unlockDie1000();
        }
    }

    private static void showBuyMenuIfPlayedEnoughTimes()
    {
        // Setting showed_buy makes the automatic buy menu open at most once per saved profile.
        if (getPlayCounter() >= 5 && !didShowBuyAlready() && !menu.buymenuNotAvailable)
        {
            menu.buymenu = true;
            PlayerPrefs.SetInt("showed_buy", 1);
        }
    }

    private static bool didShowBuyAlready()
    {
        return PlayerPrefs.GetInt("showed_buy", 0) == 1;
    }

    private static int getPlayCounter()
    {
        return PlayerPrefs.GetInt("plays", 0);
    }

    private static void increasePlayCounter()
    {
        PlayerPrefs.SetInt("plays", PlayerPrefs.GetInt("plays", 0) + 1);
    }

    private static void stopEveryplayRecording()
    {
        if (Everyplay.IsRecording())
        {
            // The score is attached as metadata before the recording stops.
            Everyplay.SetMetadata("money", score);
            Everyplay.StopRecording();
            menu.showReplayButton = true;
        }
        else
        {
            menu.showReplayButton = false;
        }
    }

    private static void setIsActiveOfPlayerControls(bool isActive)
    {
        // This method is static, so it looks up the scene instance to reach its playerControlls
        // field.
        mechanic mechanic = (mechanic)UnityEngine.Object.FindObjectOfType(typeof(mechanic));
        mechanic.playerControlls.SetActive(isActive);
    }

    public static void startNewGame()
    {
        setIsActiveOfPlayerControls(true);
        menu.einblenden = false;
        menu.ausblenden = true;
        // The score at restart is captured here so that Update can drain it at a fixed rate.
        scorereset = scoredouble;
        endscreen = false;
        reset = true;
        // Negating rewindspeed makes the background scroll backwards.
        bgmove.speed = bgmove.rewindspeed * -1f;
        score_gui score_gui = (score_gui)UnityEngine.Object.FindObjectOfType(typeof(score_gui));
        score_gui.setVisibilityOfHighscoreBadge(false);
    }

    public virtual void Main()
    {
    }
}
