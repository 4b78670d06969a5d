/*
 * Switches between two map cameras and their matching images. The track pair is active by default
 * and whenever a Player-tagged collider leaves this trigger, and the mini pair is active while one
 * is inside.
 */
using UnityEngine;

public class MapDecision_ : MonoBehaviour
{
    /// <summary>
    /// Use This Script If Map Toggle Is Change When You In Arrow Area
    /// </summary>

    public GameObject CamMini_map, CamTrack_map, imgMap_track, imgMap_mini;


    void Start()
    {

    }


    /// <summary>
    /// Resets to the track view on every enable, so a mini view left from an earlier entry does not
    /// carry over.
    /// </summary>
    private void OnEnable()
    {
        CamTrack_map.SetActive(true);
        CamMini_map.SetActive(false);
        imgMap_track.SetActive(true);
        imgMap_mini.SetActive(false);
    }

    void Update()
    {

    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            CamTrack_map.SetActive(false);
            CamMini_map.SetActive(true);
            imgMap_track.SetActive(false);
            imgMap_mini.SetActive(true);
           
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            CamTrack_map.SetActive(true);
            CamMini_map.SetActive(false);
            imgMap_track.SetActive(true);
            imgMap_mini.SetActive(false);
        }
    }
}
