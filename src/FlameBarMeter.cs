using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scales the bar's y to reflect flame changes and moves the marker to sit at the bar's top.
/// </summary>
public class FlameBarMeter : MonoBehaviour {

    /* This is the script that controls the Health/Mana Bars - FIREBALL */
    public float Amount = 1;
    RectTransform FlameBar; //Health Bar
    Vector3 OriginalScale;      //This is its original scale
    public GameObject FlameMarker;  //This is the marker that goes up and down with Health

    // Use this for initialization
    void Start()
    {
        FlameBar = GetComponent<RectTransform>();       //We get the Rect Transform of the Bar
        OriginalScale = FlameBar.localScale;            //We save the Bar's orig. scale

        //This sets the position of the Marker depending on the size of the Bar
        FlameMarker.transform.position = new Vector3(FlameMarker.transform.position.x, FlameBar.sizeDelta.y * (FlameBar.localScale.y/100), FlameMarker.transform.position.z);
    }

    public void UpdateBar(float Value)      //This is the method called when the flame amount changes
    {
        Amount = Value;                     //It is passed the Value it gots

        // *** We check if the bar is "graphically" below the 100% limit, then perfrom the following actions ***

        if (FlameBar.localScale.y > 0 && FlameBar.localScale.y <= OriginalScale.y)
        {                           //We change the scale of the Bar according the Value
            // Each change adds 100 * Value / OriginalScale.y to y scale; with OriginalScale.y =
            // 100, a change of -5 lowers y by 5.
            FlameBar.localScale = new Vector3(OriginalScale.x, FlameBar.localScale.y + (1 / OriginalScale.y) * 100 * Amount, OriginalScale.z);
            FlameMarker.transform.position = new Vector3(FlameMarker.transform.position.x, FlameBar.sizeDelta.y * (FlameBar.localScale.y / 100), FlameMarker.transform.position.z);
        }

        // *** We check if the Bar is above the 100% limit, then we fix it on the 100% position ***

        if (FlameBar.localScale.y > OriginalScale.y)
        {
            // Clamps overshoot back to the full original scale and re-syncs the marker.
            FlameBar.localScale = new Vector3(OriginalScale.x, OriginalScale.y, OriginalScale.z);
            FlameMarker.transform.position = new Vector3(FlameMarker.transform.position.x, FlameBar.sizeDelta.y * (FlameBar.localScale.y / 100), FlameMarker.transform.position.z);
        }

        // *** We check if the Bar is below the 0% limit, then we fix it on the 0% position ***

        if (FlameBar.localScale.y < 0)
        {
            FlameBar.localScale = new Vector3(OriginalScale.x, 0, OriginalScale.z);
            // At 0% the marker keeps its previous position.
            FlameMarker.transform.position = new Vector3(FlameMarker.transform.position.x, FlameMarker.transform.position.y, FlameMarker.transform.position.z);
        }

    }
    // Update is called once per frame
    void Update()
    {
    }
}
