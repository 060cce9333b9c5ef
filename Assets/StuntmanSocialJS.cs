/*
 * Static facade that turns score posts, achievement unlocks and leaderboard or achievement screen
 * requests into named messages for a scene object called __Social__, which is looked up again on
 * every call.
 */
using System;
using UnityEngine;

[Serializable]
public class StuntmanSocialJS : MonoBehaviour
{
	public StuntmanSocialJS()
	{
	}

	public static void postScore(int score) => findSocial().SendMessage("postScore", score);

	public static void unlockFirstJump() => unlockArchievement("com.syrolin.stuntman.arch.firstjump");

	public static void unlockEarn10k() => unlockArchievement("com.syrolin.stuntman.arch.10k");

	public static void unlockDie100() => unlockArchievement("com.syrolin.stuntman.arch.100death");

	public static void unlockEarn100k() => unlockArchievement("com.syrolin.stuntman.arch.100k");

	public static void unlockDie1000() => unlockArchievement("com.syrolin.stuntman.arch.1000death");

	public static void showLeaderboards() => findSocial().SendMessage("showLeaderboards");

	public static void showArchievements() => findSocial().SendMessage("showArchievements");

	/// <summary>
	/// All five unlock helpers go through here and share this message name with one string
	/// argument.
	/// </summary>
	static void unlockArchievement(string id) => findSocial().SendMessage("unlockArchivement", id);

	static GameObject findSocial() => GameObject.Find("__Social__");

	public void Main()
	{
	}
}
