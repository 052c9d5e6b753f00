/*
 * Spawns one player at this object's position on Awake, preferring GlobalPlayerData.Player1Prefab
 * over the car picked from Player, and sets its health to 100.
 */
using UnityEngine;

public class PlayerSpawnPoint : MonoBehaviour
{
    public GameObject defaultPlayerPrefab;
    public  GameObject[] Player;
    public GameObject player;

    void Awake()
    {
        // carNo is 1-based, so carNo 1 picks Player[0]; this overwrites any inspector value, and a
        // carNo outside 1..Player.Length throws before anything spawns.
        defaultPlayerPrefab = Player[GameConstants.carNo - 1];
        if (GlobalPlayerData.Player1Prefab)
            loadPlayer(GlobalPlayerData.Player1Prefab);
        else if (defaultPlayerPrefab)
            loadPlayer(defaultPlayerPrefab);
        else
            Debug.Log("Please assign a default player prefab in the  playerSpawnPoint");
    }

    void loadPlayer(GameObject playerPrefab)
    {
        player = Instantiate(playerPrefab);
        player.transform.position = transform.position;
        // The prefab needs a HealthSystem component, since both GetComponent results are used
        // unchecked.
        player.GetComponent<HealthSystem>().MaxHp = 100;
        player.GetComponent<HealthSystem>().CurrentHp = 100;

    }
}
