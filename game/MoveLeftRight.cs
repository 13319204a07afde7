/*
 * Slides this object along x between Tar1 and Tar2. It eases toward the edge TargetMoveSelect
 * names, inset by half its width, and flips direction within 0.2 units of either end, so it paces
 * back and forth from a random start.
 */
using UnityEngine;

public class MoveLeftRight : MonoBehaviour 
{
	public GameObject Tar1;
	public GameObject Tar2;
	public float ScaleX;
	public float Speed;
	public TargetMove TargetMoveSelect=TargetMove.Tam1;
	
	public virtual void Start () 
	{
		// ScaleX still holds its Inspector value here, because half the width is stored only
		// below.
		var randomPositionX = Random.Range(Tar1.transform.position.x + ScaleX, Tar2.transform.position.x - ScaleX);
		Vector3 startPosition = transform.position;
		startPosition.x = randomPositionX;
 		transform.position = startPosition;
 
		ScaleX = transform.localScale.x / 2;
		// The int Random.Range excludes 3, giving Tam1 or Tam2.
		TargetMoveSelect = (TargetMove)Random.Range(1, 3);
	}
	
	public virtual void Update () 
	{
		ScaleX = transform.localScale.x / 2;
 
		if(TargetMoveSelect == TargetMove.Tam1)
		{
		// t = deltaTime * Speed closes a fixed share of the gap each frame; for example, Speed 2
		// at 0.02 s moves 4%.
		var tx = Mathf.Lerp(transform.position.x, Tar1.transform.position.x + ScaleX, Time.deltaTime * Speed);
		Vector3 position = transform.position;
		position.x = tx;
 		transform.position = position;
		}
		else
		if(TargetMoveSelect == TargetMove.Tam2)
		{
		var tan = Mathf.Lerp(transform.position.x, Tar2.transform.position.x - ScaleX, Time.deltaTime * Speed); 
		Vector3 position = transform.position;
		position.x = tan;
 		transform.position = position;
		}
		
		if(!(transform.position.x > Tar1.transform.position.x + ScaleX + 0.2f))
		TargetMoveSelect = TargetMove.Tam2;
		
		if(!(transform.position.x < Tar2.transform.position.x - ScaleX - 0.2f))
		TargetMoveSelect = TargetMove.Tam1;
		
	}
}

public enum TargetMove
{
Tam1=1,
Tam2= 2,
}
