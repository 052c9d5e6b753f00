using UnityEngine;

public class HealthSystem : MonoBehaviour
{
    public int MaxHp = 100;
    public int CurrentHp = 100;

    // listeners such as a health bar
    public event System.Action<int> onHealthChange;

    public void SendUpdateEvent()
    {
        if (onHealthChange != null) onHealthChange(CurrentHp);
    }
}
