using UnityEngine;

// moves an enemy along its direction on the ground
public class MoveScript : MonoBehaviour
{
	public float walkSpeed;
	public float runSpeed;

	private Vector3 direction;
	private bool blocked;

	public void setRandomDirection()
	{
		setDirection(Quaternion.Euler(new Vector3(0f, Random.Range(0f, 360f), 0f)) * Vector3.forward);
	}

	// the direction is made level and the body turns to face it
	public void setDirection(Vector3 newDirection)
	{
		direction = new Vector3(newDirection.x, 0f, newDirection.z).normalized;
		transform.rotation = Quaternion.LookRotation(direction);
	}

	public void walk()
	{
		move(walkSpeed);
	}

	public void run()
	{
		move(runSpeed);
	}

	// true when a step was blocked since the last reset
	public bool cantMove()
	{
		return blocked;
	}

	public void reset()
	{
		blocked = false;
	}

	// a collider that is not a trigger within the step ahead stops the step
	private void move(float speed)
	{
		Vector3 step = direction * (speed * Time.deltaTime);
		Vector3 body = transform.position + Vector3.up;
		RaycastHit hit;
		if (Physics.Linecast(body, body + step, out hit) && !hit.collider.isTrigger)
		{
			blocked = true;
			return;
		}
		transform.position = transform.position + step;
	}
}
