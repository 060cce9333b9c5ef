// Stand-in for Amazon GameCircle, the game service with the leaderboard and the achievements that
// StuntmanSocialJS reaches through the object "__Social__": it reaches no server, keeps the best score
// posted and the achievements unlocked, each once, and prints a line for each call.
using System.Collections.Generic;
using UnityEngine;

public class GameCircle : MonoBehaviour
{
    int best;
    readonly List<string> achievements = new List<string>();

    void postScore(int score)
    {
        if (score > best) best = score;
        Debug.Log("GameCircle: score " + score + " posted, best " + best);
    }

    void unlockArchivement(string id)
    {
        if (achievements.Contains(id)) return;
        achievements.Add(id);
        Debug.Log("GameCircle: achievement " + id + " unlocked");
    }

    void showLeaderboards() => Debug.Log("GameCircle: leaderboard, best " + best);

    void showArchievements() => Debug.Log("GameCircle: achievements " + string.Join(", ", achievements));
}
