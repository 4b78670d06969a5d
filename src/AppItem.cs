using UnityEngine;

/// <summary>
/// One entry of the more-apps screen: the app's name, its store link and its logo.
/// </summary>
public class AppItem : MonoBehaviour
{
    public string appName;
    public string link;
    public Sprite logo;
}
