using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the target of the level (coins, dishes or thumbs up) and how much of it is reached.
/// </summary>
public class TargetedScript : MonoBehaviour {

	[Header("UI Stuff")]
	public Image targetIcon;
	public Sprite[] targetIcons;
	public Text targetText;
	public Image targetBar;

	[Header("Other Variables")]
	public int totalTarget;

	public void setTargetIconAndText(int iconNumber, int total)
	{
		totalTarget = total;
		targetIcon.sprite = targetIcons [iconNumber];
		targetText.text = "0/" + totalTarget;
		targetBar.fillAmount = 0;
	}

	public void addToTarget(int reached)
	{
		targetText.text = reached + "/" + totalTarget;
		if(totalTarget > 0)
		{
			targetBar.fillAmount = (float)reached / totalTarget;
		}
	}
}
