using UnityEngine;

/// <summary>
/// The end of a match in the Game scene: the level complete or level failed panel.
/// </summary>
public class Gameoverscript : MonoBehaviour
{
    public GameObject levelComplete_UI;
    public GameObject levelFailed_UI;

    // in level mode the level's reward is paid and the next level unlocked
    public void LevelComplete()
    {
        levelComplete_UI.SetActive(true);
        if (GameConstants.mode == 0)
        {
            PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + LevelConstants.levelReward[GameConstants.levelNo - 1]);
            // never lowered, and 10 levels at most
            PlayerPrefs.SetInt("unlocklevel", Mathf.Clamp(GameConstants.levelNo + 1, PlayerPrefs.GetInt("unlocklevel"), 10));
        }
    }

    public void LevelFailed()
    {
        levelFailed_UI.SetActive(true);
    }
}
