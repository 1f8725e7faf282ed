/*
 * Letter tile for fivespelling. Start hooks its Button, and each tap toggles Clicked and recolours
 * the matching slot for IDs 0 to 6.
 */
using UnityEngine;
using UnityEngine.UI;

public class fivesplbutt : MonoBehaviour
{
	public string Letter;

	public int ButtonID;

	public bool Clicked;

	public Text ButtonName;

	public fivespelling fivespelllvlz;

	private void Start()
	{
		GetComponent<Button>().onClick.AddListener(ButtonClicked);
	}

	public void SetButtonProperty(string Let, int Bud)
	{
		// Bud is not used; the tile starts unpicked with its letter shown in uppercase.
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
					this.fivespelllvlz.butonel();
					break;
				case 1:
					this.fivespelllvlz.buttwol();
					break;
				case 2:
					this.fivespelllvlz.butthreel();
					break;
				case 3:
					this.fivespelllvlz.butfourl();
					break;
				case 4:
					this.fivespelllvlz.butfivel();
					break;
				case 5:
					this.fivespelllvlz.butsixl();
					break;
				case 6:
					this.fivespelllvlz.butsevenl();
					break;
			}
			this.Clicked = false;
			// Un-picking returns here, so only a new pick is reported to GetmissingLetter and
			// raises the click sound flag.
			return;
		}
		else
		{
			this.Clicked = true;
			switch (this.ButtonID)
			{
				case 0:
					this.fivespelllvlz.butoned();
					break;
				case 1:
					this.fivespelllvlz.buttwod();
					break;
				case 2:
					this.fivespelllvlz.butthreed();
					break;
				case 3:
					this.fivespelllvlz.butfourd();
					break;
				case 4:
					this.fivespelllvlz.butfived();
					break;
				case 5:
					this.fivespelllvlz.butsixd();
					break;
				case 6:
					this.fivespelllvlz.butsevend();
					break;
			}
		}
		// Reached only on a pick; the ID is passed along, but GetmissingLetter judges by the
		// letter alone.
		this.fivespelllvlz.GetmissingLetter(this.Letter, this.ButtonID);
		if (levels.sounders == 0)
		{
			levels.isClkOn = true;
		}
	}
}
