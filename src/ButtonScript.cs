/*
 * Hooks the tile's Button in Start. Each tap recolours the matching TimedGame slot for IDs 0 to 3,
 * then reports the letter with its new state.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Letter tile for the TimedGame mode. Each tap toggles the tile between picked and unpicked and
/// passes the new state to the manager.
/// </summary>
public class ButtonScript : MonoBehaviour
{
	public string Letter;

	public int ButtonID;

	public bool Clicked;

	public Text ButtonName;

	public TimedGame WsManager;

	private void Start()
	{
		base.gameObject.GetComponent<Button>().onClick.AddListener(ButtonClicked);
	}

	public void SetButtonProperty(string Let, int Bud)
	{
		// Bud is not used; only the text and the letter change, and Clicked resets to unpicked.
		this.Clicked = false;
		this.ButtonName.text = Let.ToUpper();
		this.Letter = Let;
	}

	private void ButtonClicked()
	{
		if (this.Clicked)
		{
			switch (this.ButtonID)
			{
				case 0:
					this.WsManager.butonel();
					break;
				case 1:
					this.WsManager.buttwol();
					break;
				case 2:
					this.WsManager.butthreel();
					break;
				case 3:
					this.WsManager.butfourl();
					break;
			}
			this.Clicked = false;
		}
		else
		{
			this.Clicked = true;
			switch (this.ButtonID)
			{
				case 0:
					this.WsManager.butoned();
					break;
				case 1:
					this.WsManager.buttwod();
					break;
				case 2:
					this.WsManager.butthreed();
					break;
				case 3:
					this.WsManager.butfourd();
					break;
			}
		}
		// Called after the toggle, so the manager receives the new state; IDs outside 0 to 3 skip
		// the recolour but still reach this call.
		this.WsManager.GetLetter(this.Letter, this.Clicked, this.ButtonID);
		if (levels.sounders == 0)
		{
			levels.isClkOn = true;
		}
	}
}
