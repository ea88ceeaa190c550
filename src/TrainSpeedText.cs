/*
 * Shows the manager's top engine speed as "SPEED:" text each frame, cut to a whole number by the
 * int cast.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrainSpeedText : MonoBehaviour  {

    private int TrainSpeed;
    private Text text;

    void Awake()
    {
        text = GetComponent<Text>();
        
    }

    void Update()
    {
        TrainSpeed = (int)GameManager.Instance.EngineSpeedMax; 
        text.text = "SPEED: "+TrainSpeed;
    }
}
