/*
 * Shows the shared gold balance in the attached Text, refreshed every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class GoldAmountText : MonoBehaviour {

	private Text text;

	private void Start()
	{
		text = GetComponent<Text> ();		
	}

	private void Update()
	{
		text.text = "" + GameManager.Instance.GoldAmount;		//вывод суммы монет
	}
}
