/*
 * Once at start, shows the sprite for the chosen train id in this object's Image.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrainSelect_Image : MonoBehaviour
{
    private Image TrainImage;
    public Sprite Train01;
    public Sprite Train02;
    public Sprite Train03;
    public Sprite Train04;
    private int TrainId;

    void Start()
    {
        TrainId = GameManager.Instance.TrainId;
        TrainImage=GetComponent<Image>();
        // Ids 1 to 4 map to Train01 through Train04; any other id leaves the Image's existing
        // sprite in place.
        if (TrainId == 1)
        {
            TrainImage.sprite = Train01;
        }
        if (TrainId == 2)
        {
            TrainImage.sprite = Train02;
        }
        if (TrainId == 3)
        {
            TrainImage.sprite = Train03;
        }
        if (TrainId == 4)
        {
            TrainImage.sprite = Train04;
        }
    }
}
