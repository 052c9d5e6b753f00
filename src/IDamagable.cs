/*
 * Generic contract for objects that take a hit carrying a damage payload.
 */
using UnityEngine;

public interface IDamagable<DamageObject> {
    void Hit(DamageObject DO);
}
