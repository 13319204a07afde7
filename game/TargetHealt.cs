using UnityEngine;

public partial class TargetHealt : MonoBehaviour {

public float Healt = 100;

public virtual void ApplyDamage(float Damage) {
Healt -= Damage;
}

public virtual void Update() {
if(!(Healt > 0)) {
TargetKilled();
// Removing this component stops Update, so TargetKilled runs only once.
Destroy(GetComponent("TargetHealt"));
}
}

/// <summary>
/// Counts the kill in TargetKilled, which GameplayScript reads, and plays the death animation.
/// </summary>
public virtual void TargetKilled() {
PlayerPrefs.SetInt("TargetKilled", PlayerPrefs.GetInt("TargetKilled") + 1);
GetComponent<Animator>().SetBool("Death", true);
}
}
