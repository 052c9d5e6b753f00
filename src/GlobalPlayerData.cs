/*
 * Static fields shared across scenes: a player prefab and HUD portrait sprite.
 */
using UnityEngine;

public static class GlobalPlayerData {
    public static GameObject Player1Prefab;
    public static Sprite PlayerHUDPortrait;
}
