using UnityEngine;
using UnityEngine.UI;

public class Answer : MonoBehaviour
{

	/// <summary>
	/// Private without SerializeField, so the Unity Inspector cannot assign these.
	/// </summary>
	private LotteryController lotteryController;
	private int childNum;

	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{

	}
}
