/*
 * A popup that activates itself and shows either the cash or the gold caption while hiding the
 * other. Hide deactivates the whole panel.
 */
using UnityEngine;

public class NotEnoughDialog : MonoBehaviour
{
	public Transform CashCaptian;
	public Transform GoldCaptial; 
	//Show the Captials of the popup
	public DialogButton OkButton;
	
	
	void Start()
	{
	}
	
	
	
	public void ShowNotEnoughCash()
	{
		gameObject.SetActive(true);
		CashCaptian.gameObject.SetActive(true);
		GoldCaptial.gameObject.SetActive(false);
	}
	
	public void ShowNotEnoughGold()
	{
		gameObject.SetActive(true);
		CashCaptian.gameObject.SetActive(false);
		GoldCaptial.gameObject.SetActive(true);
	}
	
	//Hide the Panel
	public void Hide()
	{
		gameObject.SetActive(false);
	}
	
	
	
	
	
	
}
