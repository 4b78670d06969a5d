using UnityEngine;

public class GameOver_Dead : MonoBehaviour
{
    public GameObject dead_man;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            // Deactivating first stops this trigger from firing again before the figure replaces
            // it.
            this.gameObject.SetActive(false);
            // The fallen figure takes this object's exact position and rotation.
            Instantiate(dead_man, this.gameObject.transform.position, this.gameObject.transform.rotation);
        }
    
    }
}
