using UnityEngine;

// shows the enemy's gun in the pose of its state
public class EnemyGunRenderHelper : MonoBehaviour
{
	public GameObject walkGun;
	public GameObject aimGun;
	public GameObject fireGun;

	public void setToWalkPosition()
	{
		show(walkGun);
	}

	public void setToAimPosition()
	{
		show(aimGun);
	}

	public void setToFirePosition()
	{
		show(fireGun);
	}

	private void show(GameObject gun)
	{
		walkGun.SetActive(gun == walkGun);
		aimGun.SetActive(gun == aimGun);
		fireGun.SetActive(gun == fireGun);
	}
}
