/*
 * Builds a LeanTween spline from eight transforms when enabled. In Start it clones one random
 * avatar prefab at the origin and tweens it along that spline with ease-out, over a random time
 * between RunSpeedMin and RunSpeedMax. OnDrawGizmos draws the spline in red, building it first if
 * needed.
 */
using UnityEngine;

public class PathSplines : MonoBehaviour
{

	public Transform[] trans;
	LTSpline cr;

    public GameObject[] AvatarN;
    public float RunSpeedMin;
    public float RunSpeedMax = 1;
    private float RunSpeedRnd;
    private float delayToReach = 10f;
    private Animator animate;

    // Use this for initialization
    void OnEnable() {

        RunSpeedRnd = Random.Range(RunSpeedMin, RunSpeedMax);
        // trans must hold at least eight entries, since indexes 0 to 7 are read directly.
        cr = new LTSpline(new Vector3[] {
            trans[0].position,
            trans[1].position,
            trans[2].position,
            trans[3].position,
            trans[4].position,
            trans[5].position,
            trans[6].position,
            trans[7].position
        });
	}

    GameObject pickAnyOneAvatar()
    {
        GameObject avatar=AvatarN[0];
        // Integer Random.Range excludes the max, so the loop returns AvatarN[randomIndex] in the
        // range 0 to Length-1; an empty array throws at AvatarN[0].
        int randomIndex = Random.Range(0, AvatarN.Length);

        for (int i = 0; i < AvatarN.Length; i++)
        {
            print(":: i " + i);
            if(i== randomIndex)
            {
                avatar = AvatarN[i];
            }
        }
        return avatar;
    }

    void Start()
    {
        GameObject go = Instantiate(pickAnyOneAvatar(), Vector3.zero, Quaternion.identity);

        // The third argument is the tween time, so RunSpeedRnd acts as a duration in seconds
        // rather than a speed.
        LeanTween.move(go, cr, RunSpeedRnd).setOrientToPath(true).setRepeat(1).setEase(LeanTweenType.easeOutQuad);

        animate = GetComponent<Animator>();
    }

    private float iter = 0;

    private void Update()
    {
        iter += Time.deltaTime * 0.07f;
        if (iter > 1f)
            iter = 0f;
    }

    void OnDrawGizmos()
	{        
		// In the editor OnEnable may not have run yet, so it is called here to build the spline,
		// which also rerolls RunSpeedRnd.
		if(cr==null)
		{
			OnEnable();
		}

		Gizmos.color = Color.red;

		if(cr!=null)
		{
			cr.gizmoDraw();
		}
	}

}
