using UnityEngine;
using System.Collections;

/// <summary>
/// The opponent's partner: Gameplayscript calls it in with the joystick hidden, and this sends it back.
/// </summary>
public class EnemyCheatPartner : MonoBehaviour
{
    public GameObject joystick;
    public GameObject returnGameObject;
    public bool returnBack = false;

    public IEnumerator enemyCheatPartner(float delay)
    {
        yield return new WaitForSeconds(delay);
        returnBack = true;

        // one second to head back before it is hidden
        yield return new WaitForSeconds(1f);
        joystick.SetActive(true);
        gameObject.SetActive(false);
        transform.position = returnGameObject.transform.position;
    }
}
