/*
 * Each frame, follows the camera's y and shows mechanic.score as nine decimal digits. Each digit
 * position has its own sprite array, indexed by the digit's value, so every s array needs ten
 * sprites. digitsold remembers which sprite each position enabled last frame, so only that one is
 * turned off before the new one is turned on. Five bonus sprites mark bands of
 * mechanic.multiplikator. Scores above 999,999,999 lose their higher digits.
 */
using System;
using UnityEngine;

[Serializable]
public class score_gui : MonoBehaviour
{
    public Transform cammain;

    public SpriteRenderer[] s0;

    public SpriteRenderer[] s1;

    public SpriteRenderer[] s2;

    public SpriteRenderer[] s3;

    public SpriteRenderer[] s4;

    public SpriteRenderer[] s5;

    public SpriteRenderer[] s6;

    public SpriteRenderer[] s7;

    public SpriteRenderer[] s8;

    public int[] digits;

    public int[] digitsold;

    public int num;

    public SpriteRenderer[] bonus;

    public GameObject highscoreBadge;

    public virtual void Start()
    {
        digits = new int[9];
        digitsold = new int[9];
        // Only index 0 is hidden here. digitsold starts at zero, so the first Update hides the
        // same sprites again before showing the current digits.
        s0[0].enabled = false;
        s1[0].enabled = false;
        s2[0].enabled = false;
        s3[0].enabled = false;
        s4[0].enabled = false;
        s5[0].enabled = false;
        s6[0].enabled = false;
        s7[0].enabled = false;
        s8[0].enabled = false;
        bonus[0].enabled = false;
        digitsold[0] = 0;
        digitsold[1] = 0;
        digitsold[2] = 0;
        digitsold[3] = 0;
        digitsold[4] = 0;
        digitsold[5] = 0;
        digitsold[6] = 0;
        digitsold[7] = 0;
        digitsold[8] = 0;
        setVisibilityOfHighscoreBadge(false);
    }

    public virtual void Update()
    {
        Vector3 position = transform.position;
        position.y = cammain.position.y;
        transform.position = position;
        num = mechanic.score;
        // For example, a score of 4072 gives digits 2, 7, 0, 4 and then zeros. Leading zeros still
        // show each array's zero sprite.
        digits[0] = num % 10;
        digits[1] = num / 10 % 10;
        digits[2] = num / 100 % 10;
        digits[3] = num / 1000 % 10;
        digits[4] = num / 10000 % 10;
        digits[5] = num / 100000 % 10;
        digits[6] = num / 1000000 % 10;
        digits[7] = num / 10000000 % 10;
        digits[8] = num / 100000000 % 10;
        // Hiding comes before showing, so when a digit is unchanged its sprite is switched off and
        // back on and stays visible.
        s0[digitsold[0]].enabled = false;
        s1[digitsold[1]].enabled = false;
        s2[digitsold[2]].enabled = false;
        s3[digitsold[3]].enabled = false;
        s4[digitsold[4]].enabled = false;
        s5[digitsold[5]].enabled = false;
        s6[digitsold[6]].enabled = false;
        s7[digitsold[7]].enabled = false;
        s8[digitsold[8]].enabled = false;
        s0[digits[0]].enabled = true;
        s1[digits[1]].enabled = true;
        s2[digits[2]].enabled = true;
        s3[digits[3]].enabled = true;
        s4[digits[4]].enabled = true;
        s5[digits[5]].enabled = true;
        s6[digits[6]].enabled = true;
        s7[digits[7]].enabled = true;
        s8[digits[8]].enabled = true;
        digitsold[0] = digits[0];
        digitsold[1] = digits[1];
        digitsold[2] = digits[2];
        digitsold[3] = digits[3];
        digitsold[4] = digits[4];
        digitsold[5] = digits[5];
        digitsold[6] = digits[6];
        digitsold[7] = digits[7];
        digitsold[8] = digits[8];
        // The bands are below 1 for none, then 1–100, 100–1000, 1000–2000, 2000–3000 and
        // 3000–4000, all with strict comparisons. Exactly 1, 100, 1000, 2000, 3000 and anything
        // from 4000 up match no branch and keep last frame's sprites.
        if (mechanic.multiplikator < 1f)
        {
            bonus[0].enabled = false;
            bonus[1].enabled = false;
            bonus[2].enabled = false;
            bonus[3].enabled = false;
            bonus[4].enabled = false;
        }
        else if (mechanic.multiplikator > 1f && mechanic.multiplikator < 100f)
        {
            bonus[0].enabled = true;
            bonus[1].enabled = false;
            bonus[2].enabled = false;
            bonus[3].enabled = false;
            bonus[4].enabled = false;
        }
        else if (mechanic.multiplikator > 100f && mechanic.multiplikator < 1000f)
        {
            bonus[0].enabled = false;
            bonus[1].enabled = true;
            bonus[2].enabled = false;
            bonus[3].enabled = false;
            bonus[4].enabled = false;
        }
        else if (mechanic.multiplikator > 1000f && mechanic.multiplikator < 2000f)
        {
            bonus[0].enabled = false;
            bonus[1].enabled = false;
            bonus[2].enabled = true;
            bonus[3].enabled = false;
            bonus[4].enabled = false;
        }
        else if (mechanic.multiplikator > 2000f && mechanic.multiplikator < 3000f)
        {
            bonus[0].enabled = false;
            bonus[1].enabled = false;
            bonus[2].enabled = false;
            bonus[3].enabled = true;
            bonus[4].enabled = false;
        }
        else if (mechanic.multiplikator > 3000f && mechanic.multiplikator < 4000f)
        {
            bonus[0].enabled = false;
            bonus[1].enabled = false;
            bonus[2].enabled = false;
            bonus[3].enabled = false;
            bonus[4].enabled = true;
        }
    }

    /// <summary>
    /// mechanic shows the badge on a new highscore and hides it again in startNewGame.
    /// </summary>
    public virtual void setVisibilityOfHighscoreBadge(bool visibility)
    {
        highscoreBadge.SetActive(visibility);
    }

    public virtual void Main()
    {
    }
}
