/*
 * Shows the manager's top engine speed as "SPEED:" text each frame, cut to a whole number by the
 * int cast.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrainSpeedText : MonoBehaviour  {

    private int EngineSpeedMax;
    private Text text;

    void Awake()
    {
        text = GetComponent<Text>();
        
    }

    void Update()
    {
        EngineSpeedMax = (int)GameManager.Instance.EngineSpeedMax; 
        text.text = "SPEED: "+EngineSpeedMax;
    }
}
