// Stand-in for the dreamlo leaderboard client (dreamloLeaderBoard): AddScore keeps each score sent
// in a list instead of uploading it. The list is static, as the remote board outlives scenes.
// No network, no vendor code.
using System.Collections.Generic;
using UnityEngine;

public class dreamloLeaderBoard : MonoBehaviour
{
    public struct Score
    {
        public string playerName;
        public int score;
    }

    /// <summary>Every score AddScore has sent, oldest first.</summary>
    public static readonly List<Score> Scores = new List<Score>();

    static dreamloLeaderBoard()
    {
        Host.Resetting += () => Scores.Clear();
    }

    public void AddScore(string playerName, int totalScore)
    {
        Scores.Add(new Score { playerName = playerName, score = totalScore });
    }
}
