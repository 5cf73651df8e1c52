/*
 * Wires the player's MoveToTarget to playerTarget and to start and stop sound callbacks. While
 * Fire is held, nothing is moving and time is not paused, it keeps playerTarget at the clamped
 * mouse position and fades in the aim sprite. Touching Enemy or Finish stops all movement. An
 * Enemy also plays a hit sound and reloads the level; a Finish calls its Finished method. When
 * idle, the child Eye glances at random scene objects.
 */
using UnityEngine;
using System.Collections;

public class Player : MonoBehaviour, ITargetable {
	
	private MoveToTarget mtt;
	public GameObject playerTarget;

	public AudioClip endMove;
	public AudioClip startmove;
	private AudioSource soundholder;

	public SpriteRenderer aim;

	public float playerSpeed = 0.3f;
	private float t = 0f;
	private float eyetimer=0f;

	public void PlayStop () 
	{
		if(soundholder&&EnableMoving.score!=0)
		{
		soundholder.PlayOneShot(endMove);
		}
	}
	public void PlayStart () 
	{
		aim.color = new Color(1,1,1,0);
		t=0;
		if(soundholder)
		{
		soundholder.PlayOneShot (startmove);
		}
	}

	void Awake()
	{
	try
    {soundholder = GameObject.Find("Sound Holder").GetComponent<AudioSource>();}

		catch{Debug.LogWarning("Warning: Sound not found!");}
	}

	void Start () 
	{
		mtt = GetComponent<MoveToTarget>();
		mtt.target = playerTarget;
		mtt.ondisable=PlayStop;
		mtt.onenable=PlayStart;
	}
	
	void Update () 
	{
		if(Input.GetButton("Fire")&&!MoveToTarget.SomeOneIsMoving&&Time.timeScale!=0)
		{
			t+=Time.deltaTime;
			LockTarget();
			// t resets in PlayStart, so the aim fades in only between 1 and 16 seconds of holding
			// since the last move began; holding longer than 10 s unlocks achievement 1.
			if(t>1.0f&&t<16.0f)
			{
			aim.color = Color.Lerp(aim.color, Color.white, 0.07f);
			if(t>10.0f)AchievementsMain.AchievementUnlock(1);
			}
		}
		eyetimer+=Time.deltaTime;
		// The integer Random.Range(1,8) is re-rolled every frame and gives 1 to 7. The eye wanders
		// only while t is 0, that is, when Fire has not been held since the last move started.
		if(eyetimer>Random.Range(1,8)&&t==0f)
		{
			eyetimer=0;
			int rand = Random.Range(0, GameObject.FindObjectsOfType<MonoBehaviour>().Length);
			GetComponentInChildren<Eye>().target = GameObject.FindObjectsOfType<MonoBehaviour>()[rand].gameObject;
		}
	}
	public void LockTarget()
		{
			GetComponentInChildren<Eye>().target=playerTarget;
			// The target is clamped to x in [-10.1, 10.1] and y in [-5.3, 5.3], with z set to 0;
			// for example, a mouse at world (12, 3) gives (10.1, 3).
			playerTarget.transform.position = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y);
			if(playerTarget.transform.position.x>10.1f){playerTarget.transform.position=new Vector3(10.1f, playerTarget.transform.position.y);}
			else if(playerTarget.transform.position.x<-10.1f){playerTarget.transform.position=new Vector3(-10.1f, playerTarget.transform.position.y);}
			if(playerTarget.transform.position.y>5.3f){playerTarget.transform.position=new Vector3(playerTarget.transform.position.x, 5.3f);}
			else if(playerTarget.transform.position.y<-5.3f){playerTarget.transform.position=new Vector3(playerTarget.transform.position.x, -5.3f);}
			mtt.speed=playerSpeed;
		}
	void OnTriggerEnter2D( Collider2D other)
		{
			if(other.tag == "Enemy"||other.tag=="Finish")
			{
				StopAllStuff();
				if(other.tag=="Enemy")
				{
				// Unlocks when there are more than 50 stored attempts for this level and the saved
				// Level is at most this level's index.
				if(PlayerPrefs.GetInt("attempts"+Application.loadedLevelName)>50&&PlayerPrefs.GetInt("Level")<Application.loadedLevel+1)
					{
						AchievementsMain.AchievementUnlock(6);
					}
					GameObject sh = GameObject.Find("Sound Holder");
					if(sh)sh.GetComponent<AudioSource>().PlayOneShot(GetComponent<AudioSource>().clip);

					// The coroutine still runs after StopAllStuff disables this component, since
					// disabling a MonoBehaviour does not stop its coroutines.
					StartCoroutine(levelReload());
				}
				if(other.tag=="Finish")
				{
					other.GetComponent<Finish>().Finished();
				}
			}
		}

	public void StopAllStuff()
	{
		// Disabling the collider prevents a second trigger, and disabling each MoveToTarget fires
		// its ondisable, so the player's stop sound plays when the score is nonzero.
		Camera.main.GetComponent<EnableMoving>().enabled=false;
		GetComponent<Collider2D>().enabled=false;
		enabled=false;
		foreach(MoveToTarget g in GameObject.FindObjectsOfType<MoveToTarget>())
		{
			g.enabled=false;
		}
	}

	IEnumerator levelReload()
	{
		yield return new WaitForSeconds(0.3f);
		 Application.LoadLevel(Application.loadedLevel);
	}
}
