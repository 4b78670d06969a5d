using UnityEngine;

public class TrackmapPos : MonoBehaviour
{
    public GameObject vehicl;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Keeps a fixed 5-unit offset on every axis from the vehicle, every frame.
        transform.position = new Vector3(vehicl.transform.position.x+5, vehicl.transform.position.y + 5, vehicl.transform.position.z + 5);
    }
}
