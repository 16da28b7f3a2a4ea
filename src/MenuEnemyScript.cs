/*
 * Drives a menu enemy through a string-keyed state machine that alternates look and walk on
 * randomized timers. A hit switches it to die and sends "buddieDiedMessage" to nearby Enemy-tagged
 * colliders, which switch to aim and later back to look. changeState sets the animator's integer
 * and the gun pose, then resets the shared timer, so the next Update starts a new duration for the
 * new state. The die state destroys the object after deadViewTime.
 */
using UnityEngine;

public class MenuEnemyScript : MonoBehaviour {

	protected string state; //walk, freeze, look, fire, aim, die
	protected bool playerRevealed;
	protected Vector3 vectorToPlayer;

	public int buddyFeelRadius;

	public float aimSpeed;
	public float seePlayerRange;
	public float walkTime;
	public float lookArroundTime;
	public float fireTime;
	public float aimTime;
	public float deadViewTime;

	protected TimerUtil timer;
	protected Animator animator;
	protected MoveScript moveScript;
	protected EnemyGunRenderHelper gunRenderHelper;
	protected vp_Shooter vp_Shooter;
	// Use this for initialization
	void Start () {

		TimerUtil.release();
		timer = new TimerUtil();

		animator = GetComponent<Animator>();
		moveScript = GetComponent<MoveScript>();
		gunRenderHelper = GetComponent<EnemyGunRenderHelper>();
		vp_Shooter = GetComponent<vp_Shooter>();
		
		changeState("look");
	}
	
	// Update is called once per frame
	void Update () {

		switch (state) {
		case "walk":
			if (timer.startTimer( getRandValue(walkTime) )) {
			}
			if (timer.isTimeFinished()) {
				changeState("look");
			}
			break;
		case "look":
			// The duration is randomized around lookArroundTime by getRandValue.
			timer.startTimer( getRandValue(lookArroundTime) );
			if (timer.isTimeFinished()) {
				changeState("walk");
			}
			break;
		case "fire":
			if (timer.startTimer( getRandValue(fireTime) )) {
				vp_Shooter.setWeaponPostionFix(new Vector3(0,2,0));
			}
			vp_Shooter.TryFire();

			if (timer.isTimeFinished()) {
				changeState("look");
			}
			break;
		case "aim":
			if (timer.startTimer( getRandValue( aimTime ) )) {
			}else if (timer.isTimeFinished()) {
				changeState("look");
			}
			break;
		case "die":
				// The death delay is not randomized.
				timer.startTimer( deadViewTime );
				if (timer.isTimeFinished()) {
					Destroy(gameObject);
				}
			break;
		default:
			Debug.Log("default");
			break;
		}
	}

	public void hitMessage () {

		if (playerRevealed) {
			getVectorToPlayer();
			// Zeroing y turns the enemy only around the vertical axis. playerRevealed is set only
			// by buddieDiedMessage.
			transform.rotation = Quaternion.LookRotation(new Vector3(vectorToPlayer.x, 0, vectorToPlayer.z));
		}
		changeState("die");
		findNearBuddiesAndSendMessage("buddieDiedMessage");
	}

	public void buddieDiedMessage() {

		// Dying or firing enemies ignore the alert.
		if (state != "die" && state != "fire") {
			playerRevealed = true;
			changeState("aim");
		}
	}

	protected void findNearBuddiesAndSendMessage(string message) {

		Collider[] buddies = Physics.OverlapSphere(transform.position, buddyFeelRadius);
		for (int i = 0; i < buddies.Length; i++) {
			// This excludes the enemy's own object, but a buddy with several colliders gets the
			// message once per collider.
			if (buddies[i].tag == "Enemy" && buddies[i].gameObject != gameObject) {
				buddies[i].SendMessage(message);
			}
		}
	}
	protected void getVectorToPlayer() {

		GameObject player = GameObject.FindGameObjectWithTag("Player");
		// This needs a Player-tagged object with a Collider. The result is the unit direction
		// between the two collider centers.
		vectorToPlayer = (player.GetComponent<Collider>().bounds.center - transform.GetComponent<Collider>().bounds.center).normalized;	
	}
	protected bool checkIfPlayerVisible() {

		if (transform == null) {
			return false;
		}

		Vector3 start = transform.position + new Vector3(0,1,0);

		// The sphere query only sees colliders on layer 30.
		int layerMask = 1 << 30;

		Collider[] targets = Physics.OverlapSphere (transform.position, seePlayerRange, layerMask);

		foreach(Collider target in targets) {
			Vector3 end = (target.transform.position + new Vector3(0, 1, 0));
			Vector3 correction = (start - end).normalized;
			RaycastHit hit;
			// The line starts 1.2 units from the raised start toward the target.
			Physics.Linecast (start - correction * 1.2f, end, out hit);
			// A target counts as visible if the line hits nothing or hits the target itself. The
			// first such target returns true.
			if (hit.collider != null && hit.collider != target) {
				continue;
			}
			return true;
		}
		return false;
	}
	protected void changeState(string newState) {

		switch (newState) {
		case "walk":
			state = "walk";
			animator.SetInteger("state", 0);
			gunRenderHelper.setToWalkPosition();
			break;
		case "look":
			state = "look";
			animator.SetInteger("state", 2);
			gunRenderHelper.setToWalkPosition();
			break;
		case "fire":
			state = "fire";
			animator.SetInteger("state", 1);
			gunRenderHelper.setToFirePosition();
			break;
		case "die":
			state = "die";
			animator.SetInteger("state", 3);
			break;
		case "aim":
			state = "aim";
			animator.SetInteger("state", 5);
			gunRenderHelper.setToFirePosition();
			break;
		// Any unknown name falls back to freeze with animator state -1.
		default:
			state = "freeze";
			animator.SetInteger("state", -1);
			break;
		}
		timer.reset();
	}

	protected float getRandValue (float value) {

		float randPart = 1.5f;
		// The result is value ± value/1.5, so 3 gives a range of 1 to 5.
		return Random.Range(value - value / randPart, value + value / randPart);
	}
}
