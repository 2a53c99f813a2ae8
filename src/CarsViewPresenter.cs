/*
 * Runs the car select screen: it spawns the chosen car model under a stand, shows its stats and
 * upgrade prices, and lets the player unlock, upgrade and recolor cars with coins, claim daily
 * sign-in rewards and spin a bonus wheel with tickets. Button presses arrive in HandButton by
 * GameObject name and are dispatched to the helpers below. ShowCar must run before any color
 * change, because it sets playShare, whose body material takes the color. ShowSign calls
 * CalculateTime to set dayNum, h, m and s before it starts the CountDownSignTime coroutine, which
 * then keeps counting those same fields down.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using PreviewLabs;
using System.Linq;
using System;
/// <summary>
/// The dictionaries TextDict, ImgDict and ButtonDict and the static Instance are not declared here,
/// so they come from ViewBase; keys used below must match child object names in the view.
/// </summary>
public class CarsViewPresenter : ViewBase<CarsViewPresenter> 
{
	#region 定义一些常用的UI 便于改变
	//返回
	public const string btnBack = "btnBack";
  //下一界面
	public const string btnNext = "btnNext";
  //底盘的下一辆车
	public const string btnNextCar = "btnNextCar";
	//底盘的上一辆车
	public const string btnPreCar = "btnPreCar";
	//购买该车
	public const string btnBuyCar = "btnBuyCar";
	//免费金币
	public const string btnGetFree = "btnGetFree";
	//关闭/打开颜色面板
	public const string btnColorClose = "btnColorClose";
	//速度数值
	public const string btnUpSpeed = "btnUpSpeed";
	//速度刹车
	public const string btnUpBrake = "btnUpBrake";
	//当前油量
	public const string btnUpFuel = "btnUpFuel";
	//加速度
	public const string btnUpAcc = "btnUpAcc";
	//颜色
	public const string btnColor = "btnColor";
	//显示车辆数值和颜色面板
	public const string btnUp = "btnUp";
	//分享
	public const string btnShare = "btnShare";
	//排行榜
	public const string btnRank = "btnRank";
	//成就
	public const string btnLevel = "btnLevel";
	//设置
	public const string btnSet = "btnSet";
	public const string btnTG = "btnTG";
	
	//签到抽奖
	public const string btnBonus = "btnBonus";
	//开始
	public const string btnBonusStart = "btnBonusStart";
	//转盘返回
	public const string btnBonusBack = "btnBonusBack";
	
	//颜色面板
	public const string btnColor1 = "btnColor1";
	/// <summary>
	/// These names must stay "btnColor" plus a number, because OnBtnColorClick builds the lookup
	/// key by joining btnColor with the index.
	/// </summary>
	public const string btnColor2 = "btnColor2";
	public const string btnColor3 = "btnColor3";
	public const string btnColor4 = "btnColor4";
	public const string btnColor5 = "btnColor5";
	public const string btnColor6 = "btnColor6";
	public const string btnColor7 = "btnColor7";
	public const string btnColor8 = "btnColor8";
	public const string btnColor9 = "btnColor9";
	public const string btnColor10 = "btnColor10";
	//颜色面板的 确定按钮  -- green
	public const string btnApplyColor = "btnApplyColor";
	//赞赏
	public const string btnRate = "btnRate";

	#endregion

	//底盘Object
	[SerializeField]
	private Transform CarPos;
	//当前车Object
	[HideInInspector]
	public GameObject CurrCarObj;
	/// <summary>
	/// Taken from the spawned car each time ShowCar(int, Car) runs; ShowCarColor and
	/// OnBtnColorClick paint its bodyMaterial, so it is null until a car has been shown.
	/// </summary>
	private PlayShare playShare;

	/// <summary>
	/// The wheel object; BonusStart only spins it when its IsOK is true.
	/// </summary>
	public Bonus bonus;

	/// <summary>
	/// Write-only: it only shows or hides the lock overlay and does not change the car's Locked
	/// flag.
	/// </summary>
	public bool Lock
	{
		set{ objLock.SetActive (value);}
	}

	[SerializeField]
	private GameObject objLock;

	//显示主界面
	public void ShowPanel()
	{
		GameMgr.Instance.GameState = GameState.CARSSELECT;
		ViewObject.SetActive(true);
		// The stand is switched on before the car is spawned under it, since sign and bonus panels
		// may have hidden it.
		CarPos.gameObject .SetActive(true);
		ShowCurrCar ();
		UpdateCoins ();
		UpdateTickets ();
		//播放车辆选择界面自己的音乐
		if(null!=SoundManager.Instance&&!SoundManager.Instance.musicAudioCSource .isPlaying )
		{
			SoundManager.Instance.PlayBGM("music_muscle");
		}
		GameMgr.Instance.menuBack = true;
		// Opens on the stats panel with the color panel closed; OnBtnShowColor later keeps exactly
		// one of the two visible.
		ImgDict ["imgData"].gameObject.SetActive (true);
		ImgDict ["imgColor"].gameObject.SetActive (false);
		//每次运行第一次显示签到
		if (!GameMgr.Instance.isShowSign) ShowSign();
	}

	//显示当前选择的车辆
	public void ShowCurrCar()
	{
		ShowCar(CarManager.Instance.currentCar .id,CarManager.Instance.currentCar );
		// Resets the preview color to the car's saved color, dropping any color that was picked
		// but not applied.
		CarManager.Instance.currentColor = CarManager.Instance.currentCar .color ;
	}

	private void ShowNextCar()
	{
		// C# evaluates arguments left to right, so currentCar is read after GetNextCar has
		// returned.
		ShowCar(CarManager.Instance.GetNextCar().id,CarManager.Instance .currentCar);	
		CarManager.Instance.currentColor = CarManager.Instance.currentCar .color ;
	}

	private void ShowPreCar()
	{
		ShowCar(CarManager.Instance.GetPreCar().id,CarManager.Instance .currentCar);	
		CarManager.Instance.currentColor = CarManager.Instance.currentCar .color ;
	}

	/// <summary>
	/// Order matters: the model is spawned first, then its PlayShare is fetched, and only then can
	/// ShowCarColor paint it.
	/// </summary>
	private void ShowCar(int id,Car carInfo)
	{
		ShowCar (id);
		playShare = CurrCarObj.GetComponent<PlayShare> ();
		ShowCarColor ();
		UpdateInfo (carInfo);
	}

	public void ShowCarColor()
	{
		// Paints the saved color of the current car onto the model's body through the shader's
		// _DiffuseColor property.
		playShare.bodyMaterial.SetColor("_DiffuseColor",CarManager.Instance .currentCar .color );
		CarManager.Instance.currentColor =CarManager.Instance.currentCar .color ;
	}

	#region 一些更新信息

	//更新玩家金币
	public void UpdateCoins()
	{
		TextDict ["txtPlayerCoin"].text = PlayerManager.Instance.player.Coins.ToString ();
	}

	//更新钻石数量
	public void UpdateTickets()
	{
		TextDict ["txtPlayerTickets"].text = PlayerManager.Instance.player.Tickets.ToString ();
	}

	private void UpdateCurrLock()
	{
		Lock = CarManager.Instance.currentCar.Locked;
	}

	private void BuyCar()
	{
		// Strictly less than, so exactly enough coins is enough: price 3000 with 3000 coins
		// unlocks and leaves 0.
		if(PlayerManager.Instance.player .Coins<CarManager.Instance.currentCar.price )
		{
			ViewBase<TipViewPresenter>.Instance.UpdateTipMessage("NOT Enough Coins");
		}
		else{
			CarManager.Instance.currentCar.Locked = false;
			UpdateCurrLock ();
			// Deducts the price directly on the player instead of through GetCoins, then refreshes
			// the coin label.
			PlayerManager.Instance.player.Coins  = PlayerManager.Instance.player.Coins-CarManager.Instance.currentCar.price ;
			UpdateCoins();
			ViewBase<TipViewPresenter>.Instance.UpdateTipMessage("Unlock Success");
		}
	}

	private void ShowColorPanel()
	{
		if(CarManager.Instance.currentCar.Locked)
		{
			ViewBase<TipViewPresenter>.Instance.UpdateTipMessage("Locked");
		}else{
			OnBtnShowColor();
		}
	}

	/// <summary>
	/// Maps 0 to speed, 1 to brake, 2 to fuel and 3 to acceleration, matching the upgrade buttons
	/// in HandButton; any other value does nothing.
	/// </summary>
	private void Upgrade(int i)
	{
		switch(i)
		{
		case 0:
			UpSpeed();
			break;
		case 1:
			UpBrake();
			break;
		case 2:
			UpFuel();
			break;
		case 3:
			UpAcc();
			break;
		}
	}

	private void UpSpeed()
	{
		if(CarManager.Instance.currentCar.Locked)
		{
			ViewBase<TipViewPresenter>.Instance.UpdateTipMessage("Locked");
			return;
		}
		// Level 3 is the cap, so only levels 0 to 2 index the cost table; at SpeedLevel 1 the
		// amount asked of GetCoins is maxspeed[1].
		if(CarManager.Instance.currentCar.SpeedLevel == 3)
		{
			ViewBase<TipViewPresenter>.Instance.UpdateTipMessage("Highest Level");
			return;
		}
		if(PlayerManager.Instance .GetCoins(GameData .maxspeed[CarManager.Instance.currentCar.SpeedLevel]))
		{
			CarManager.Instance.currentCar.SpeedLevel++;
			// UpdateInfo redraws the stats and the next price, which shows "Max" once
			// NextSpeedCoins is 0.
			UpdateInfo(CarManager.Instance.currentCar);
			UpdateCoins();
			ViewBase<TipViewPresenter>.Instance.UpdateTipMessage("Upgrade Success");
		}else{
			ViewBase<TipViewPresenter>.Instance.UpdateTipMessage("NOT Enough Coins");
		}
	}

	private void UpBrake()
	{
		if(CarManager.Instance.currentCar.Locked)
		{
			ViewBase<TipViewPresenter>.Instance.UpdateTipMessage("Locked");
			return;
		}
		// Same flow as UpSpeed, keyed on BrakeLevel and the GameData.brake table.
		if(CarManager.Instance.currentCar.BrakeLevel == 3)
		{
			ViewBase<TipViewPresenter>.Instance.UpdateTipMessage("Highest Level");
			return;
		}
		if(PlayerManager.Instance .GetCoins(GameData .brake [CarManager.Instance.currentCar.BrakeLevel]))
		{
			CarManager.Instance.currentCar.BrakeLevel++;
			UpdateInfo(CarManager.Instance.currentCar);
			UpdateCoins();
			ViewBase<TipViewPresenter>.Instance.UpdateTipMessage("Upgrade Success");
		}else{
			ViewBase<TipViewPresenter>.Instance.UpdateTipMessage("NOT Enough Coins");
		}
	}

	private void UpFuel()
	{
		if(CarManager.Instance.currentCar.Locked)
		{
			ViewBase<TipViewPresenter>.Instance.UpdateTipMessage("Locked");
			return;
		}
		// Same flow as UpSpeed, keyed on FuelLevel and the GameData.fuel table.
		if(CarManager.Instance.currentCar.FuelLevel == 3)
		{
			ViewBase<TipViewPresenter>.Instance.UpdateTipMessage("Highest Level");
			return;
		}
		if(PlayerManager.Instance .GetCoins(GameData .fuel[CarManager.Instance.currentCar.FuelLevel]))
		{
			CarManager.Instance.currentCar.FuelLevel++;
			UpdateInfo(CarManager.Instance.currentCar);
			UpdateCoins();
			ViewBase<TipViewPresenter>.Instance.UpdateTipMessage("Upgrade Success");
		}else{ViewBase<TipViewPresenter>.Instance.UpdateTipMessage("NOT Enough Coins");
	}
	}

	private void UpAcc()
	{
		if(CarManager.Instance.currentCar.Locked)
		{
			ViewBase<TipViewPresenter>.Instance.UpdateTipMessage("Locked");
			return;
		}
		// Same flow as UpSpeed, keyed on AccLevel and the GameData.acc table.
		if(CarManager.Instance.currentCar.AccLevel == 3)
		{
			ViewBase<TipViewPresenter>.Instance.UpdateTipMessage("Highest Level");
			return;
		}
		if(PlayerManager.Instance .GetCoins(GameData .acc [CarManager.Instance.currentCar.AccLevel]))
		{
			CarManager.Instance.currentCar.AccLevel++;
			UpdateInfo(CarManager.Instance.currentCar);
			UpdateCoins();
			ViewBase<TipViewPresenter>.Instance.UpdateTipMessage("Upgrade Success");
		}else{ViewBase<TipViewPresenter>.Instance.UpdateTipMessage("NOT Enough Coins");
	}
	}

	public void ApplyColor()
	{
		// Every recolor costs a flat 500 coins, whatever the car or color; if GetCoins fails, the
		// preview stays on the model until the close button restores the saved color.
		if(PlayerManager.Instance.GetCoins(500))
		{
			// The color is stored under the car's name, so cars sharing a name share a saved
			// color.
			PreviewLabs.PlayerPrefs.SetColor(CarManager .Instance.currentCar .name ,CarManager .Instance.currentColor );
			UpdateCoins();
			// Copying the preview into the car makes later ShowCarColor calls keep the new color;
			// OnBtnShowColor then closes the open panel.
			CarManager.Instance.currentCar.color = CarManager.Instance.currentColor;
			ViewBase<TipViewPresenter>.Instance.UpdateTipMessage("Success");
			OnBtnShowColor();
		}else{ViewBase<TipViewPresenter>.Instance.UpdateTipMessage("NOT Enough Coins");
	}
	}
#endregion

	#region 免费头文件

	//旋转转盘
	public void BonusStart()
	{
		// && stops early, so no ticket is taken while the wheel is still turning.
		if(bonus.IsOK&&PlayerManager.Instance.GetTickets(1))
		{
			bonus.StartBonusGame();
			// Refreshes the label only after a ticket was taken for the spin.
			UpdateTickets();
		}
	}

	//更新签到时间
	public void UpdateSignTime()
	{
		// Local clock time is stored field by field on the player; ShowSign and CheckTime read
		// these fields back as the last sign-in moment.
		System.DateTime time = System.DateTime.Now;
		PlayerManager.Instance.player.Year = time.Year;
		PlayerManager.Instance.player.Month = time.Month;
		PlayerManager.Instance.player.Day = time.Day;
		PlayerManager.Instance.player.Hour = time.Hour;
		PlayerManager.Instance.player.Minute = time.Minute;
		PlayerManager.Instance.player.Second = time.Second;
	}

	public void GetSignAward(int day)
	{
		// The count is raised and the time stamped before the redraw, so ShowSign sees the new
		// count and CalculateTime counts from now: with last equal to now it yields 24:00:00.
		PlayerManager.Instance.player.SignDay++;
		UpdateSignTime();
		ShowSign(PlayerManager.Instance.player.SignDay,CheckTime(),System.DateTime.Now);
		// Rewards by slot: 0 gives 1 ticket, 1 and 2 give 1 ticket plus 2000 or 5000 coins, 3
		// gives 2 tickets plus 7000, 4 to 6 give coins only; other values give nothing.
		switch(day)
		{
		case 0:
			PlayerManager.Instance.AddTickets(1);
			break;
		case 1:
			PlayerManager.Instance.AddTickets(1);
			PlayerManager.Instance.AddCoins(2000);
			ViewBase<CarsViewPresenter>.Instance.UpdateCoins();
			break;
		case 2:
			PlayerManager.Instance.AddTickets(1);
			PlayerManager.Instance.AddCoins(5000);
			ViewBase<CarsViewPresenter>.Instance.UpdateCoins();
			break;
		case 3:
			PlayerManager.Instance.AddTickets(2);
			PlayerManager.Instance.AddCoins(7000);
			ViewBase<CarsViewPresenter>.Instance.UpdateCoins();
			break;
		case 4:
			PlayerManager.Instance.AddCoins(2000);
			ViewBase<CarsViewPresenter>.Instance.UpdateCoins();
			break;
		case 5:
			PlayerManager.Instance.AddCoins(5000);
			ViewBase<CarsViewPresenter>.Instance.UpdateCoins();
			break;
		case 6:
			PlayerManager.Instance.AddCoins(10000);
			ViewBase<CarsViewPresenter>.Instance.UpdateCoins();
			break;
		}
		// Done once after the switch so every ticket reward reaches the label.
		UpdateTickets();
		}

	public void ShowSign()
	{
		GameMgr.Instance.isShowSign = true;
		int num = PlayerManager.Instance.player.SignDay;
		// The stored Year, Month and Day must form a valid date, since the DateTime constructor
		// throws an ArgumentOutOfRangeException otherwise.
		System.DateTime last = new System.DateTime (PlayerManager.Instance.player.Year,
		                                            PlayerManager.Instance.player.Month,
		                                            PlayerManager.Instance.player.Day,
		                                            PlayerManager.Instance.player.Hour,
		                                            PlayerManager.Instance.player.Minute,
		                                            PlayerManager.Instance.player.Second);
		ShowSign (num, CheckTime(), last);
		
		// Started after ShowSign(num, ...) has set dayNum, h, m and s, which the coroutine reads.
		StartCoroutine(CountDownSignTime());
	}

	/// <summary>
	/// Compares the clock with the stored sign-in fields from year down to second; it is true when
	/// the year or month number has grown, and otherwise can only be true when the day number is
	/// larger.
	/// </summary>
	private bool CheckTime()
	{
		System.DateTime now = System.DateTime.Now;
		
		if(now.Year>PlayerManager.Instance .player.Year )
			return true;
		if(now.Month>PlayerManager.Instance .player.Month )
			return true;
		if(now.Day>PlayerManager.Instance .player.Day)
		{
			int first = 24 - now.Hour;
			int second = now.Hour;
			if(first+second>24)
				return true;
			else if(first+second==24)
			{
				if(now.Minute>PlayerManager.Instance .player.Minute )
				{
					return true;
				}else if(now.Minute == PlayerManager.Instance .player.Minute)
				{
					if(now.Second > PlayerManager.Instance .player .Second)
						return true;
				}
			}
		}
		return false;
	}
#endregion

	/// <summary>
	/// 处理Buttonk裂变函数
	/// </summary>
	/// <param name="btn"></param>
	protected override void HandButton(GameObject btn)
	{
		// The click sound plays for every press, even for names that match no case below.
		SoundManager.Instance.PlayAudio("click");
		// Dispatches on the pressed object's name, so renaming a button in the scene silently
		// unhooks it.
		switch (btn.name) 
		{
		case btnBack:
			// The spawned model is destroyed when leaving, so returning through ShowPanel spawns a
			// fresh one.
			DestroyCar();
			CarPos.gameObject .SetActive (false);
			ViewObject.SetActive(false);
			ViewBase<MenuViewPresenter>.Instance.ShowPanel();
			break;
		case btnNext:
			ViewBase<MapViewPresenter>.Instance.ShowPanel();
			ViewBase<MapViewPresenter>.Instance.ShowScene();
			ViewBase<PopularizeViewPresenter>.Instance.ShowPanel();
			
			break;
		case btnNextCar:
			ShowNextCar();
			break;
		case btnPreCar:
			ShowPreCar();
			break;
		case btnBuyCar:
			BuyCar();
			break;
		case btnGetFree:
			GameManager.GetFreeCoint();
			break;
		case btnColorClose:
			// Reapplying the saved color first discards an unapplied preview before the panel
			// toggles shut.
			ShowCarColor();
			OnBtnShowColor();
			break;
		case btnUpSpeed:
			Upgrade(0);
			break;
		case btnUpBrake:
			Upgrade(1);
			break;
		case btnUpFuel:
			Upgrade(2);
			break;
		case btnUpAcc:
			Upgrade(3);
			break;
		case btnColor:
			ShowColorPanel ();
			break;
		case btnUp:
			OnBtnShowUp ();
			break;
		case btnColor1:
			OnBtnColorClick (1);
			break;
		case btnColor2:
			OnBtnColorClick (2);
			break;
		case btnColor3:
			OnBtnColorClick (3);
			break;
		case btnColor4:
			OnBtnColorClick (4);
			break;
		case btnColor5:
			OnBtnColorClick (5);
			break;
		case btnColor6:
			OnBtnColorClick (6);
			break;
		case btnColor7:
			OnBtnColorClick (7);
			break;
		case btnColor8:
			OnBtnColorClick (8);
			break;
		case btnColor9:
			OnBtnColorClick (9);
			break;
		case btnColor10:
			OnBtnColorClick (10);
			break;
		case btnApplyColor:
			ApplyColor();
			break;
		case btnRate:
			GameManager.RateGame();
			break;
		case btnShare:
			GameManager.ShareOther();
			break;
		case btnRank:
			// The best of the three stored scores is submitted along with the fixed value 1.
			GameManager.ShowLeaderboardsRequested(Mathf.Max (PlayerManager.Instance.player .Score0 ,
			                                                 PlayerManager.Instance.player .Score1 ,
			                                                 PlayerManager.Instance.player .Score2 ), 1);
			break;
		case btnLevel:
			GameManager.ShowAchievementsRequested(Mathf.Max (PlayerManager.Instance.player .Score0 ,
			                                                 PlayerManager.Instance.player .Score1 ,
			                                                 PlayerManager.Instance.player .Score2 ));
			break;
		case btnSet:
			ImgDict["imgData"].gameObject.SetActive(false);
			ViewBase<SetViewPresenter>.Instance.ShowSeting();
			break;
		case "btnGame1":
			GameManager.OpenDownload("com.fun.drift.car.racing");
			break;
		case "btnGame2":
			GameManager.OpenDownload("com.driver.racing.fun.speed");
			break;
		// For slot 0 the award comes first and OnBtnSign then closes the panel; for slots 1 to 4
		// OnBtnSign runs first and the ShowSign inside GetSignAward opens the panel again.
		case "btnSign0":
			GetSignAward(0);
			OnBtnSign();
			break;
		case "btnSign1":
			OnBtnSign();
			GetSignAward(1);
			break;
		case "btnSign2":
			OnBtnSign();
			GetSignAward(2);
			break;
		case "btnSign3":
			OnBtnSign();
			GetSignAward(3);
			break;
		case "btnSign4":
			OnBtnSign();
			GetSignAward(4);
			break;
		case "btnSignClose":
			OnBtnSign();
			break;
		case btnBonus:
			ShowBonus(true);
			break;
		case btnBonusBack:
			ShowBonus(false);
			break;
		case btnBonusStart:
			BonusStart();
			break;
		}
	}

	#region 打开/隐藏车辆界面

	/// <summary>
	/// 显示车辆
	/// </summary>
	/// <param name="id">车辆序号</param>
	private void ShowCar(int id)
	{
		// Only one model lives under the stand: the previous one is removed before the prefab at
		// index id is cloned.
		DestroyCar();
		CurrCarObj = Instantiate (GameContext.gameContext.prefabs[id].gameObject);
		// The prefab must carry an AudioListener and a Rigidbody, or GetComponent returns null and
		// these lines throw.
		CurrCarObj.GetComponent<AudioListener>().enabled = false;

		// A kinematic body ignores forces and gravity, so the display model stays put on the
		// stand.
		CurrCarObj.GetComponent<Rigidbody>().isKinematic = true;

		// With worldPositionStays false the model takes the stand's space, then scale and position
		// are reset to sit at its origin.
		CurrCarObj.transform .SetParent(CarPos,false);
		CurrCarObj.transform .localScale = Vector3.one;
		CurrCarObj.transform .localPosition = Vector3.zero;
	}

	private void UpdateInfo(Car car)
	{
		TextDict ["txtCarCoin"].text = car.price.ToString();
		TextDict ["txtMaxSpeed"].text = car.MaxSpeed.ToString();
		TextDict ["txtMaxFuel"].text = car.Fuel.ToString();
		TextDict ["txtBrake"].text = car.Brake.ToString();
		TextDict ["txtAcc"].text = car.Acc.ToString();

		// A next-level price of 0 means no level is left, so the label reads "Max" instead.
		if(car.NextSpeedCoins != 0)
			TextDict ["txtSpeedUpCoins"].text = car.NextSpeedCoins.ToString();
		else
			TextDict ["txtSpeedUpCoins"].text = "Max";
		if(car.NextBrakeCoins != 0)
			TextDict ["txtBrakeUpCoins"].text = car.NextBrakeCoins.ToString();
		else
			TextDict ["txtBrakeUpCoins"].text = "Max";
		if(car.NextFuelCoins != 0)
			TextDict ["txtFuelUpCoins"].text = car.NextFuelCoins.ToString();
		else
			TextDict ["txtFuelUpCoins"].text = "Max";
		if(car.NextAccCoins != 0)
			TextDict ["txtAccUpCoins"].text = car.NextAccCoins.ToString();
		else
			TextDict ["txtAccUpCoins"].text = "Max";


		// Bars are stat over a fixed top value, e.g. MaxSpeed 150 gives 150 / 200 = 0.75; the f
		// suffix makes the division floating point.
		ImgDict ["imgSpeed"].fillAmount = car.MaxSpeed /200f;
		ImgDict ["imgBrake"].fillAmount = car.Brake/ 20f;
		ImgDict ["imgFuel"].fillAmount = car.Fuel/ 10f;
		ImgDict ["imgAcc"].fillAmount = car.Acc/ 10f;

		Lock = car.Locked;
	}

	private void DestroyCar()
	{
		// Unity destroys the object at the end of the frame, so the field is cleared at once for
		// the null checks that follow.
		if(null != CurrCarObj)
		{
			Destroy(CurrCarObj);
			CurrCarObj = null;
		}
	}
	#endregion

	#region 颜色面板操作
	private void OnBtnColorClick(int btnColorID)
	{
		// Button 3 reads key "btnColor3"; its Image color is painted as a preview only and is not
		// saved until ApplyColor.
		Color temBtnColor = ButtonDict [btnColor+btnColorID].GetComponent<Image> ().color;
		playShare.bodyMaterial.SetColor("_DiffuseColor",temBtnColor);
		CarManager.Instance.currentColor = temBtnColor;
	}

	/// <summary>
	/// On button show up.
	/// </summary>
	private void OnBtnShowUp()
	{
		// Toggles the upgrade panel; opening it also closes the color panel.
		if(ImgDict["imgUp"].gameObject.activeSelf)
		{
			ImgDict["imgUp"].gameObject.SetActive(false);
		}else{
			ImgDict["imgUp"].gameObject.SetActive(true);
			ImgDict ["imgColor"].gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// On button show color.
	/// </summary>
	public void OnBtnShowColor()
	{
		// Swaps the color and stats panels, so after each call exactly one of the two is visible.
		if(ImgDict["imgColor"].gameObject.activeSelf)
		{
			ImgDict["imgColor"].gameObject.SetActive(false);
			ImgDict ["imgData"].gameObject.SetActive(true);
		}else{
			ImgDict["imgColor"].gameObject.SetActive(true);
			ImgDict ["imgData"].gameObject.SetActive(false);
		}
	}
	#endregion
	#region 签到

	public void OnBtnSign()
	{
		// Brings back the car stand that ShowSign hid, and hides the sign panel.
		CarPos.gameObject .SetActive (true);
		ImgDict ["imgSign"].gameObject.SetActive(false);
		StopCoroutine("UpdateSignTime");
	}
	/// <summary>
	/// Index of the next slot to claim; CalculateTime sets it and CountDownSignTime reads it.
	/// </summary>
	int dayNum;
	public void ShowSign(int num,bool dayPassed,System.DateTime last)
	{
		CarPos.gameObject .SetActive (false);
		ImgDict ["imgSign"].gameObject.SetActive(true);
		// Four slots: those below num show the claimed mark, the rest show countdown text, and
		// every claim button starts hidden; with num 2, slots 0 and 1 are marked and slots 2 and 3
		// count down.
		for(int i=0;i<4;i++)
		{
			ButtonDict["btnSign"+i].gameObject.SetActive(false);
			TextDict["txtSign"+i].gameObject.SetActive(false);
			if(i<num)
				ImgDict["imgGetSign"+i].gameObject.SetActive(true);
			else TextDict["txtSign"+i].gameObject.SetActive(true);
		}
		// A player who has never signed in can claim slot 0 at once, without waiting.
		if(num == 0) ButtonDict["btnSign0"].gameObject.SetActive(true);
		CalculateTime (last,num);
	}

	/// <summary>
	/// Time left until the next slot, set by CalculateTime and counted down once a second by
	/// CountDownSignTime.
	/// </summary>
	int h;
	int m;
	int s;
	System.DateTime now;
	/// <summary>
	/// Calculates the time.
	/// </summary>
	/// <param name="last">Last.开始签到时间</param>
	/// <param name="num">Number.签到次数</param>
	public void CalculateTime(System.DateTime last , int num)
	{
		// With more than three claims all four slots are used, so nothing is counted and the
		// fields keep their old values.
		if (num > 3)
			return;
		dayNum = num;
		now = System.DateTime.Now;
		// A full day or more since the last claim opens slot num's button at once and skips the
		// countdown math.
		if((now - last).Days>=1)
		{
			ButtonDict["btnSign"+num].gameObject.SetActive(true);
			return;
		}
			// Hours left until the same clock time tomorrow: last 10:15, now 22:30 gives h = 24 -
			// 22 + 10 = 12, then the minute step below borrows.
			if(now.Hour > last.Hour)
				h = 24-now.Hour + last.Hour;
			else if(now.Hour < last.Hour) h= last.Hour - now.Hour;
			else h = now.TimeOfDay < last.TimeOfDay ? 0 : 24;
			// Borrows an hour when now's minute is past last's: 30 > 15 gives m = 60 - 30 + 15 =
			// 45 and h = 11, so 11:45 is left.
			if(now.Minute > last.Minute)
			{
				m = 60-now.Minute + last.Minute;
				h--;
			}else
			{
				m = last.Minute - now.Minute;
			}
			// Seconds borrow from minutes the same way, and a minute count below zero wraps to 59
			// and takes one more hour.
			if(now.Second>last.Second)
			{
				s = 60-now.Second + last.Second;
				m--;
				if(m<0)
				{
					m = 59;
					h--;
				}
			}else
			{
				s = last.Second-now.Second;
			}
	}

	/// <summary>
	/// Counts the sign slots down once a second.
	/// </summary>
	public IEnumerator CountDownSignTime()
	{
		
		// Runs until stopped or until Unity halts it when this object is deactivated or destroyed.
		while(true)
		{
			for(int i=dayNum;i<4;i++)
			{
				// Later slots add 24 hours each: with dayNum 1 and 05:03:09 left, slot 1 shows
				// 05:03:09, slot 2 shows 29:03:09 and slot 3 shows 53:03:09.
				TextDict["txtSign"+i].text = (24*(i - dayNum)+h).ToString("00")+":"+m.ToString("00")+":"+s.ToString("00");
			}
			s--;
			if(s<0)
			{
				s = 59;
				m--;
				if(m<0)
				{
					m = 59;
					h--;
					// When the hour count drops below zero the wait is over: the next slot's
					// button appears and the countdown texts up to that slot are hidden.
					if(h<0&&dayNum<4)
					{
						ButtonDict["btnSign"+dayNum].gameObject.SetActive(true);
						for(int i=0;i<=dayNum;i++)
						{
							TextDict["txtSign"+i].gameObject.SetActive(false);
						}
					}
				}
			}
			yield return new WaitForSeconds(1f);
		}
	}
	#endregion
#region  显示转盘操作
	/// <summary>
	/// While the wheel is shown the car stand and back button are hidden, so the screen cannot be
	/// left mid-spin; closing restores both.
	/// </summary>
	private void ShowBonus(bool isShow)
	{
		if(isShow)
		{
			CarPos.gameObject .SetActive (false);
			ImgDict ["imgBonus"].gameObject.SetActive(true);
			ButtonDict [btnBack].gameObject.SetActive(false);
		}else{
			CarPos.gameObject .SetActive (true);
			ImgDict ["imgBonus"].gameObject.SetActive(false);
			ButtonDict [btnBack].gameObject.SetActive(true);
		}
	}
	#endregion
}
