/*
 * Subtracts Dam from the player's HP, or from the car's when Car is set.
 */
using UnityEngine;

public class DamageRes : MonoBehaviour {
public bool Car;
public void TakeDamage (float Dam) {
if (!Car)
   UMHar.PlayerHP -= Dam;
else
   UMHar.PlayerCarHP -= Dam;
}
}
