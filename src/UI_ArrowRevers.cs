using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UI_ArrowRevers : MonoBehaviour
{
    public GameObject canv_Arrow;
    /// <summary>
    /// Static, so the count persists across scene loads; at 3 or more the panel stays hidden.
    /// </summary>
    public static int Arrow_show;
    // Start is called before the first frame update
    void Start()
    {
        if (Arrow_show >= 3)
            canv_Arrow.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void OnClickFR()
    {
        canv_Arrow.SetActive(false);
        
    }
}
