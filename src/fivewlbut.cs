/*
 * Letter tile for fivewl. Start hooks its Button, and each tap toggles Clicked, recolours the
 * matching slot for IDs 0 to 4 and reports the letter.
 */
using UnityEngine;
using UnityEngine.UI;

public class fivewlbut : MonoBehaviour
{
	public string Letter;

	public int ButtonID;

	public bool Clicked;

	public Text ButtonName;

	public fivewl fivewlz;

	private void Start()
	{
		GetComponent<Button>().onClick.AddListener(ButtonClicked);
	}

	public void SetButtonProperty(string Let, int Bud)
	{
		// Bud is not used; the tile starts unpicked.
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
					this.fivewlz.butonel();
					break;
				case 1:
					this.fivewlz.buttwol();
					break;
				case 2:
					this.fivewlz.butthreel();
					break;
				case 3:
					this.fivewlz.butfourl();
					break;
				case 4:
					this.fivewlz.butfivel();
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
					this.fivewlz.butoned();
					break;
				case 1:
					this.fivewlz.buttwod();
					break;
				case 2:
					this.fivewlz.butthreed();
					break;
				case 3:
					this.fivewlz.butfourd();
					break;
				case 4:
					this.fivewlz.butfived();
					break;
			}
		}
		// Both picks and un-picks reach GetLetter, with Clicked already holding the new state, so
		// fivewl knows whether to add or remove the letter.
		this.fivewlz.GetLetter(this.Letter, this.Clicked, this.ButtonID);
		if (levels.sounders == 0)
		{
			levels.isClkOn = true;
		}
	}
}
