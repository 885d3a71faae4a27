using UnityEngine;

/// <summary>
/// Holds the Player's score. The collider scripts add to it through AddScore.
/// </summary>
public class PlayerScore : MonoBehaviour
{
    public int score;

    public void AddScore(int points)
    {
        score += points;
    }
}
