/*
 * Caches the race HUD's fuel image and text labels from the base view's name-keyed dictionaries,
 * then writes lap, car count, best-lap time and per-star limit times into them. Awake must run
 * before Show or ShowLimitTime, because those methods write through the fields it sets. Awake also
 * attaches the presenter component for this view.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameInfoView : ViewMono {
	[HideInInspector]
	public Image imgFuel;
	[HideInInspector]
	public Text txtCurrentSpeed;
	[HideInInspector]
	public Text txtCarsNum;
	[HideInInspector]
	public Text txtRank;
	[HideInInspector]
	public Text txtLap;
	[HideInInspector]
	public Text txtNexteltminationTime;
	[HideInInspector]
	public Text txtMinute;
	[HideInInspector]
	public Text txtSecond;
	[HideInInspector]
	public Text txtMilliSecond;
	[HideInInspector]
	public Text txtBestMinute;
	[HideInInspector]
	public Text txtBestSecond;
	[HideInInspector]
	public Text txtBestMilliSecond;
	[HideInInspector]
	public Text txtFlyTime;
	[HideInInspector]
	public Text txtSafeTime;
	[HideInInspector]
	public Text txtFullTime;
	private Vector3 propPos;
	private Vector3 propScale;

	private string txtLapNum = "txtLapNum";
	private string txtThreeStar = "txtThreeStar";
	private string txtTwoStar = "txtTwoStar";
	private string txtOneStar = "txtOneStar";

	protected override void Awake() {
		base.Awake();
		// Each key must match an entry that the base view registered in its dictionaries.
		imgFuel = ImgDict["imgFuel"];
		txtCurrentSpeed = TextDict["txtCurrentSpeed"];
		txtRank = TextDict["txtRank"];
		txtCarsNum = TextDict["txtCarsNum"];
		txtLap = TextDict["txtLap"];
		txtNexteltminationTime = TextDict["txtNexteltminationTime"];
		txtMinute = TextDict["txtMinute"];
		txtSecond = TextDict["txtSecond"];
		txtMilliSecond = TextDict["txtMilliSecond"];
		txtBestMinute = TextDict["txtBestMinute"];
		txtBestSecond = TextDict["txtBestSecond"];
		txtBestMilliSecond = TextDict["txtBestMilliSecond"];
		txtSafeTime = TextDict["txtSafeTime"];
		txtFlyTime = TextDict["txtFlyTime"];
		txtFullTime = TextDict["txtFullTime"];
		gameObject.AddComponent<GameInfoViewPresenter>();
	}

	/// <summary>
	/// The best-lap parts are floats formatted with "00". That pattern pads to two digits and
	/// rounds rather than truncates, so a second of 5.7 shows as 06.
	/// </summary>
	public void Show(float min,float second,float millisecond,int lap,int carNum,int lapNum)
	{
		txtBestMinute.text = min.ToString("00") + ":";
		txtBestSecond.text = second.ToString("00") + ":";
		txtBestMilliSecond.text = millisecond.ToString("00") ;
		// Car and lap totals get a leading slash: carNum 8 gives "/8". The current lap goes to its
		// own label.
		txtCarsNum.text = "/"+carNum;

		TextDict[txtLapNum].text ="/"+lapNum;
		txtLap.text = lap.ToString();
	}
	public void ShowLimitTime(float time,int index) {
		// The cast applies to time before the division, so minutes come from integer division. For
		// example, 59.99 gives 0 minutes and 59 whole seconds.
		int min = (int)time / 60;
		float point = time - min * 60;
		int second = (int)point;
		// Hundredths of a second; 125.4 displays as 02:05:40.
		int millisecond = (int)((point - second) * 100);
		// index picks which star's limit label is filled and made visible. Any value other than 1,
		// 2 or 3 changes nothing.
		switch (index) {
			case 3:
				TextDict[txtThreeStar].text =  min.ToString("00") + ":" +second.ToString("00")+":"+millisecond.ToString("00");
				TextDict[txtThreeStar].gameObject.SetActive(true);

				break;
			case 2:
				TextDict[txtTwoStar].text = min.ToString("00") + ":" + second.ToString("00") + ":" + millisecond.ToString("00");
				TextDict[txtTwoStar].gameObject.SetActive(true);
				break;
			case 1:
				TextDict[txtOneStar].text = min.ToString("00") + ":" + second.ToString("00") + ":" + millisecond.ToString("00");
				TextDict[txtOneStar].gameObject.SetActive(true);
				break;
		}
	}
	
}
