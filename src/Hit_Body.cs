/*
 * On a bullet hit, applies triple bullet damage to the root's Status if present, plays hit audio,
 * sends "hitMessage" with "body" to the root, then runs base handling.
 */
using UnityEngine;

[RequireComponent(typeof(CapsuleCollider))]
public class Hit_Body : AS_BulletHiter {
	public override void OnHit(RaycastHit hit, AS_Bullet bullet) {
		if (RootObject.GetComponent<Status>()) {
			RootObject.GetComponent<Status>().ApplyDamage(bullet.Damage * 3, bullet.transform.forward * bullet.HitForce, 2);
		}
		AddAudio(hit.point);
		RootObject.SendMessage("hitMessage", "body");
		
		base.OnHit(hit, bullet);
	}
}
