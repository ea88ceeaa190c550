/*
 * Shows the train speed, truncated to an integer, in the attached Text each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class Speed_text : MonoBehaviour {

	private Text text;

	private void Start()
	{
		text = GetComponent<Text> ();
	}

	private void Update()
	{
		int speed = (int)GameManager.Instance.TrainSpeed;
		text.text = "SPEED: " + speed;				//вывод скорости
	}
}
