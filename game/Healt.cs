using UnityEngine;

public class Healt : MonoBehaviour 
{
	public float bh = 100;
	public GameObject Death;
	public bool Player;
	
public virtual void ApplyDamage(float Damage)
{
bh -= Damage;
}

public virtual void Update()
{
// Zero counts as dead; Death is spawned once and the dying object is removed.
if(!(bh > 0))
{
Object.Instantiate(Death, transform.position, transform.rotation);
Destroy(gameObject);
}
}

}
