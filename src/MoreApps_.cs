/*
 * Builds a grid of buttons at start, one clone of btnd per appItems entry, labelled with that
 * item's AppItem name and logo and opening its link on click.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoreApps_ : MonoBehaviour
{
    public GameObject btnd;
    public GameObject[] appItems;
    public float xPosOfBtn;
    public float yPosOfBtn;
    public float btnVSpacing;
    public float btnHSpacing;
    GameObject[] app;
    public int maxColumn;
    private int column;
    private float tempXstartpos;

    void Start()
    {
        app = new GameObject[appItems.Length];
        tempXstartpos = xPosOfBtn;
        // Placement example: with maxColumn 3, the fourth item resets x and drops y by
        // btnHSpacing. x grows by btnVSpacing before each placement, so the first button sits one
        // spacing right of the start.
        for (int i = 0; i < appItems.Length; i++)
        {
            if (column == maxColumn)
            {
                column = 0;
                yPosOfBtn -= btnHSpacing;
                xPosOfBtn = tempXstartpos;

            }
            xPosOfBtn += btnVSpacing;
            column++;

            app[i] = Instantiate(btnd);
            app[i].transform.parent = gameObject.transform;
            app[i].transform.position = new Vector3(xPosOfBtn, yPosOfBtn, 0);
            app[i].transform.localScale = Vector3.one;
            app[i].transform.Find("Text").GetComponent<Text>().text = appItems[i].GetComponent<AppItem>().appName;

            AddListener(app[i].transform.Find("Button").GetComponent<Button>(), appItems[i].GetComponent<AppItem>().link);

            app[i].transform.Find("Button").GetComponent<Image>().sprite = appItems[i].GetComponent<AppItem>().logo;
        }
    }
    /// <summary>
    /// Taking the link as a parameter gives each lambda its own captured value.
    /// </summary>
    void AddListener(Button b, string value)
    {
        b.onClick.AddListener(() => OnClick_Buttons(value));
    }
    public void OnClick_Buttons(string link)
    {
        Application.OpenURL(link);
    }
}
