/*
 * Copies the train cost from the game manager into this object's Text every frame.
 */
using UnityEngine;
using UnityEngine.UI;


public class TrainCostText : MonoBehaviour
{
    private int TrainCost;
    private Text text;

    void Awake()
    {
        text = GetComponent<Text>();
    }

    void Update()
    {
        TrainCost = GameManager.Instance.TrainCost;
        // Costs of 1000 or more get wider left padding.
        if (TrainCost < 1000)
        {
            text.text = "      " + TrainCost;
        }
        else
        {
            text.text = "           " + TrainCost;
        }

    }

}
