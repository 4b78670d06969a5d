/*
 * Per wheel, each physics step reads the WheelCollider's ground contact and picks one of three
 * cases. On any surface not tagged "Dirt" with slip at or above skidThreshold, it plays the
 * looping skid audio, emits smoke and asks the scene's SkidMarkMeshGenerator for a road mark. On
 * "Dirt" above 6 speed units it mutes the audio, emits dirt spray and lays a dirt mark. Otherwise
 * it fades the audio and stops both emitters. Nothing runs without a generator in the scene, and
 * Start disables the component when no skidSound is set.
 */
using UnityEngine;

[AddComponentMenu("SPB Vehicle Physics 2.0/Utillity/VehicleSkidMarks")]
[RequireComponent(typeof(AudioSource))]
public class VehicleSkidMarks : MonoBehaviour
{
    private float currentForwardFriction;
    private float currentSidewayFriction;
    private WheelCollider wc;
    private SkidMarkMeshGenerator controller;
    private Rigidbody body;

    /// <summary>
    /// -1 means no current strip; the index AddSkidMark returns is passed back on the next call so
    /// consecutive marks join into one strip.
    /// </summary>
    private int skidding = -1;

    //Skidsound
    [Tooltip("the audio for the skid")]
    public AudioClip skidSound;

    /// <summary>
    /// Compared separately against the absolute forward and sideways slip, so either one is enough;
    /// a sideways slip of -0.3 gives 0.3, which reaches the default 0.25.
    /// </summary>
    [Tooltip("when the tire frction breaks this value, marks will be drawn.")]
    public float skidThreshold = 0.25f;

    //Smoke
    public GameObject Smoke;

    //Dirt Particles
    public GameObject DirtParticles;

    //Tire sfx
    [Tooltip("will this wheel play smoke? (Realisic if applied to motor wheel)")]
    public bool playSmokeOnStart = true;
    [Range(0, 3)]
    public float skidVolume = 1.0f;

    //Materials
    public Material roadSkid;
    public Material dirtSkid;

    //Private Container
    private GameObject smokeClone;
    private GameObject dirtSprayClone;

    private void Awake()
    {
        // Set in Awake because Start reads wc.attachedRigidbody.
        wc = gameObject.GetComponent<WheelCollider>();
    }

    private void Start()
    {
        if (!skidSound)
        {
            Debug.LogError("you need to the assign the skid sound to the script on object: " + gameObject.name);
            // Disabling here also stops FixedUpdate, and the particle clones are never created.
            enabled = false;
            return;
        }

        GetComponent<AudioSource>().minDistance = 2f;
        GetComponent<AudioSource>().spatialBlend = 1f;
        GetComponent<AudioSource>().clip = skidSound;
        GetComponent<AudioSource>().loop = true;
        GetComponent<AudioSource>().volume = skidVolume;
        GetComponent<AudioSource>().playOnAwake = true;
        // Audio loops from the start; HandleFrictions only changes its volume.
        GetComponent<AudioSource>().Play();

        //Finding The Mesh Generator
        controller = FindObjectOfType<SkidMarkMeshGenerator>();

        //Connection to rigidbody
        body = wc.attachedRigidbody;

        //Smoke
        smokeClone = Instantiate(Smoke, transform.position, transform.rotation);

        //Dirt
        dirtSprayClone = Instantiate(DirtParticles, transform.position, transform.rotation);

        //Add them to the wheel
        smokeClone.transform.parent = transform;
        // Parenting to the wheel makes both clones follow it as it moves.
        smokeClone.transform.position = myPos;

        dirtSprayClone.transform.parent = transform;
        dirtSprayClone.transform.position = myPos;

        // Both emitters start off; only HandleFrictions turns them on.
        dirtSprayClone.GetComponent<ParticleEmitter>().emit = false;
        smokeClone.GetComponent<ParticleEmitter>().emit = false;

        if (!controller)
            Debug.LogWarning("No skidmark controller found. Drag it into the scene from the Prefabs folder. For now, marks will not show up.");
    }

    private void FixedUpdate()
    {
        if (controller)
            HandleFrictions();

    }

    private void HandleFrictions()
    {
        WheelHit wheelHit;
        wc.GetGroundHit(out wheelHit);

        // The mark is placed ahead of the contact point by twice this step's movement: at 20
        // units/s with a 0.02 s step, 0.8 units ahead.
        Vector3 position = wheelHit.point + 2.0f * body.velocity * Time.deltaTime;

        //wheelHit.force is the force on the ground.
        currentSidewayFriction = Mathf.Abs(wheelHit.sidewaysSlip);
        currentForwardFriction = Mathf.Abs(wheelHit.forwardSlip);

        if ((currentSidewayFriction >= skidThreshold
            || currentForwardFriction >= skidThreshold)
            && wheelHit.collider.tag != "Dirt")
        {
            //Audio Volume Settings
            GetComponent<AudioSource>().volume = skidVolume;
            smokeClone.GetComponent<ParticleEmitter>().emit = true;
            dirtSprayClone.GetComponent<ParticleEmitter>().emit = false;

            // Below 1 unit/s the strip is broken and the emitters stop, though the volume stays at
            // skidVolume.
            if (wheelHit.collider.tag != "Dirt" && body.velocity.magnitude > 1.0f)
                skidding = controller.AddSkidMark(position, wheelHit.normal, skidding, roadSkid);
            else
            {
                skidding = -1;
                dirtSprayClone.GetComponent<ParticleEmitter>().emit = false;
                smokeClone.GetComponent<ParticleEmitter>().emit = false;
            }
        }
        else if (wheelHit.collider && wheelHit.collider.tag =="Dirt" && body.velocity.magnitude > 6.0f)
        {
            //Audio Volume Settings
            if (body.velocity.magnitude > 6.0f)
            { 
                // On dirt, slip is not checked: speed alone lays the dirt mark, and dirt spray
                // replaces smoke.
                GetComponent<AudioSource>().volume = 0f;
                smokeClone.GetComponent<ParticleEmitter>().emit = false;
                dirtSprayClone.GetComponent<ParticleEmitter>().emit = true;

                if (wheelHit.collider.tag == "Dirt" && body.velocity.magnitude > 1.0f)
                    skidding = controller.AddSkidMark(position, wheelHit.normal, skidding, dirtSkid);
                else
                {
                    skidding = -1;
                    smokeClone.GetComponent<ParticleEmitter>().emit = false;
                    dirtSprayClone.GetComponent<ParticleEmitter>().emit = false;
                }
            }
        }
        else
        {
            // Volume drops by 5 per second, so a skidVolume of 1 fades out in about 0.2 s.
            GetComponent<AudioSource>().volume -= Time.deltaTime * 5f;
            dirtSprayClone.GetComponent<ParticleEmitter>().emit = false;
            smokeClone.GetComponent<ParticleEmitter>().emit = false;
            // Ending the strip means the next skid starts a separate mark.
            skidding = -1;
        }
    }

    //Just a simple short name to get this object's position
    private Vector3 myPos
    {
        get { return transform.position; }
    }
}
