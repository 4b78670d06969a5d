using UnityEngine;
using UnityEngine.UI;

public class HealthNoties : MonoBehaviour
{
    private Image cooldown;
    private bool coolingDown;
    public float waitTime = 30.0f;

    // Use this for initialization
    void Start()
    {
        coolingDown = true;
        cooldown = gameObject.GetComponent<Image>();

    }

    // Update is called once per frame
    void Update()
    {
        // Drains a full bar in waitTime seconds. At 30 s and 60 fps that is about 0.00056 per
        // frame.
        cooldown.fillAmount -= 1.0f / waitTime * Time.deltaTime;
        if (coolingDown)
        {

        }
    }
}
