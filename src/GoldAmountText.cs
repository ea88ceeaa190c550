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
		int goldAmount = GameManager.Instance.GoldAmount;
		text.text = string.Empty + goldAmount;		//вывод суммы монет
	}
}
