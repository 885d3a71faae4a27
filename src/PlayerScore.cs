using UnityEngine;

/// <summary>
/// Holds the Player's score and lives. The collider scripts add to the score through AddScore, and
/// send TakeDamage when an enemy touches the Player.
/// </summary>
public class PlayerScore : MonoBehaviour
{
    public int score;
    public int lives;
    public UIManager uiManager;

    // Start is called before the first frame update
    void Start()
    {
        // One life for each health icon.
        lives = uiManager.healthIcons.Length;
    }

    public void AddScore(int points)
    {
        score += points;
    }

    void TakeDamage()
    {
        if (lives > 0)
        {
            lives -= 1;
            // The icon of the life just lost: with 3 lives, the first hit removes icon 2.
            uiManager.DeductLife(lives);
        }
    }
}
