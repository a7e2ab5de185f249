/*
 * Drives the car-selection screen by reacting to view events: browsing cars, buying them with
 * coins or tickets, upgrading four stats, previewing and buying paint, running the ticket bonus
 * draw and paying daily sign-in rewards. Car and player state live in CarManager and
 * PlayerManager, and this presenter changes that state and then pushes the new values to its
 * CarsView through ViewComponent. The playShare field holds the component of the car object on
 * display and is replaced on every ShowCar, so color calls act on whichever car was shown last.
 * Sign-in relies on six time fields on the player, written by UpdateSignTime and compared by
 * CheckTime.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using PreviewLabs;

public class CarsViewPresenter : ViewPresenterMono<CarsViewPresenter,CarsView>
{

	/// <summary>
	/// Set by both ShowCar overloads; ShowCarColor and the ChangeColor event paint through its
	/// materials, so a ShowCar call (ShowPanel makes one) must run before either of them.
	/// </summary>
	PlayShare playShare;
	public int carid;
	public override void ShowPanel()
	{
		base.ShowPanel();

		// GameMgr is told which screen is active before the car and the counters are drawn.
		GameMgr.Instance.GameState = GameState.CARSSELECT;

		// Draws the selected car, which also sets playShare for later color events.
		ShowCurrCar();

		UpdateCoin();
		UpdateTickets();
		ViewComponent.UpdatePlayerStars(PlayerManager.Instance.Star);

		if (SoundManager.Instance != null) {
			// PlayBGM is called only when a different clip is loaded, so reopening this panel
			// leaves a running BGM0 alone.
			if(SoundManager.Instance.musicAudioCSource.clip.name != "BGM0") {
				SoundManager.Instance.PlayBGM("BGM0");		
			}
		}

		// MenuViewPresenter.ShowPanel reads this flag: while it is false the menu forwards to this
		// panel instead of showing itself, so setting it here lets a later Back reach the real
		// menu.
		GameMgr.Instance.menuBack = true;
	}

	protected override void Execute(ViewEvent ve, object o)
	{
		switch(ve){
        case ViewEvent.Back:
                // The panel hides first and then the menu is shown; menuBack is already true, so
                // MenuViewPresenter.ShowPanel shows the menu and does not send control back here.
                HidePanel();
                ViewPresenterMono<MenuViewPresenter, MenuView>.Instance.ShowPanel();
			SoundManager.Instance.PlayAudio ("click");		
			break;
		case ViewEvent.Next:
			// ShowSelectGameLevel calls MapViewPresenter.ShowPanel, which itself hides this panel
			// before the map screen opens.
			ViewPresenterMono<MapViewPresenter,MapView>.Instance.ShowSelectGameLevel();
			SoundManager.Instance.PlayAudio ("TapOK");
			ViewPresenterMono<PopularizeViewPresenter,PopularizeView>.Instance.ShowPanel ();
			break;

		case ViewEvent.PreCar:
			ShowPreCar();
			SoundManager.Instance.PlayAudio ("TapLightly");
			break;

		case ViewEvent.NextCar:
			ShowNextCar();
			SoundManager.Instance.PlayAudio ("TapLightly");
			break;

		case ViewEvent.BuyCar:
			BuyCar();
			break;

		case ViewEvent.FreeCoins:
				// The static adGetType is set before the shared GetFreeCoint call, because
				// FreeCoins and FreeTickets use the same call and only this value tells them
				// apart.
				GameMgr.adGetType = AdGetType.Coins;
			GameManager.GetFreeCoint();
			break;

		case ViewEvent.FreeTickets:
				GameMgr.adGetType = AdGetType.Tickets;
			GameManager.GetFreeCoint();
			break;

		case ViewEvent.OpenShop:
			ViewPresenterMono<ShopViewPresenter,ShopView>.Instance.ShowPanel();
			break;

		case ViewEvent.ColorRest:
			// Reverts a preview: ShowCarColor repaints the car with its saved color and resets
			// currentColor, which discards any ChangeColor pick.
			ShowCarColor();
			SoundManager.Instance.PlayAudio ("TapLightly");
			break;

		case ViewEvent.ShowColor:
			ShowColorPanel();
			SoundManager.Instance.PlayAudio ("TapOK");
			break;

		case ViewEvent.ChangeColor:
			// This only previews the color, putting it on the materials and into currentColor; the
			// car's own color stays unchanged until ApplyColor succeeds. The payload must be a
			// boxed Color, or the cast throws.
			Color color = (Color)o;
			playShare.bodyMaterial.SetColor("_DiffuseColor", color);
			playShare.spoilerMaterial.SetColor("_DiffuseColor", color);

			CarManager.Instance.currentColor = color;
			SoundManager.Instance.PlayAudio ("TapList");
			break;

		case ViewEvent.ApplyColor:
				ApplyColor();
			break;

		case ViewEvent.Upgrade:
			// The payload must be a boxed int; Upgrade maps 0 to 3 onto the four stats.
			Upgrade((int)o);
			break;

		case ViewEvent.Bonus:
				BonusStart();
			SoundManager.Instance.PlayAudio ("click");		
			break;

		case ViewEvent.ShowSign:
			ShowSign ();
			break;

		case ViewEvent.Rate:
			GameManager.RateGame();
			break;

		case ViewEvent.Share:
			GameManager.ShareOther();
			break;

		case ViewEvent.Rank:
				GameManager.ShowLeaderboardsRequested(PlayerManager.Instance.Star, Leaderboards.CLASSIC);
			break;

		case ViewEvent.Achievement:
				GameManager.ShowAchievementsRequested(PlayerManager.Instance.Star);
			break;

		case ViewEvent.Set:
			ViewPresenterMono<SetViewPresenter,SetView>.Instance.ShowSeting();
			SoundManager.Instance.PlayAudio ("click");		
			break;

                case ViewEvent.Game1:
                    GameManager.OpenDownload(ADInfo.link1);
                    break;

                case ViewEvent.Game2:
                    GameManager.OpenDownload(ADInfo.link2);
                    break;

                case ViewEvent.Game3:
                    GameManager.OpenDownload(ADInfo.link3);
                    break;

                case ViewEvent.Sign:
				// The payload is the reward index, 0 to 6, passed on to GetSignAward.
				GetSignAward((int)o);
				SoundManager.Instance.PlayAudio ("click");		
			break;
		}
	}

	public void ShowCurrCar()
	{
		// Shows CarManager's current car and then sets currentColor to that car's saved color,
		// dropping any preview that was not applied.
		ShowCar(CarManager.Instance.currentCar.id, CarManager.Instance.currentCar);
		CarManager.Instance.currentColor = CarManager.Instance.currentCar.color;
	}

	void ShowNextCar()
	{
		// The id comes from GetNextCar, while UpdateInfo and the color read currentCar; the flag
		// passed to the view is true here and false in ShowPreCar.
		ShowCar(CarManager.Instance.GetNextCar().id, CarManager.Instance.currentCar, true);
		CarManager.Instance.currentColor = CarManager.Instance.currentCar.color;
	}

	void ShowPreCar()
	{
		ShowCar(CarManager.Instance.GetPreCar().id, CarManager.Instance.currentCar, false);
		CarManager.Instance.currentColor = CarManager.Instance.currentCar.color;
	}

	/// <summary>
	/// Used when the panel opens: after the view shows the car, the car object is read from
	/// CurrCarObj. playShare has to be refreshed before ShowCarColor, because ShowCarColor paints
	/// through it.
	/// </summary>
	void ShowCar(int id, Car carInfo)
	{
		ViewComponent.ShowCar(id);
		playShare = ViewComponent.CurrCarObj.GetComponent<PlayShare>();
		ShowCarColor();
		ViewComponent.UpdateInfo(carInfo);
	}

	/// <summary>
	/// Used while browsing: the view returns the new car object directly, and the same order
	/// applies: playShare first, then the color, then the info panel.
	/// </summary>
	void ShowCar(int id, Car carInfo, bool next)
	{
		GameObject carObj=ViewComponent.ShowCar(id,next);
		playShare = carObj.GetComponent<PlayShare>();
		ShowCarColor();
		ViewComponent.UpdateInfo(carInfo);
	}

	public void ShowCarColor()
	{
		// Paints through the same _DiffuseColor property that ChangeColor writes, so any preview
		// on this car is overwritten with the saved color.
		playShare.bodyMaterial.SetColor("_DiffuseColor",CarManager.Instance.currentCar.color);
		playShare.spoilerMaterial.SetColor("_DiffuseColor", CarManager.Instance.currentCar.color);
		CarManager.Instance.currentColor = CarManager.Instance.currentCar.color;
	}

	public void UpdateCoin()
	{
		ViewComponent.UpdatePlayerCoin(PlayerManager.Instance.player.Coins);
	}

	public void UpdateTickets()
	{
		ViewComponent.UpdatePlayerTickets(PlayerManager.Instance.player.Tickets);
	}

	void UpdateCurrLock()
	{
		// Copies the car's Locked flag into the view so its lock state redraws; BuyCar calls this
		// right after unlocking.
		ViewComponent.Lock = CarManager.Instance.currentCar.Locked;
	}

	void BuyCar()
	{
			// CoinsOrDia picks the currency: true charges coins and false charges tickets, and
			// price is compared in that currency.
			if (CarManager.Instance.currentCar.CoinsOrDia) {
				// A balance equal to the price is enough: with 3000 coins and a price of 3000 the
				// purchase goes through and leaves 0. When the player is short, a tip is shown,
				// the shop opens and nothing else changes.
				if (PlayerManager.Instance.player.Coins < CarManager.Instance.currentCar.price) {
					ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage ("NOT Enough Coins");
					ViewPresenterMono<ShopViewPresenter, ShopView>.Instance.ShowPanel ();
					return;
				}
				PlayerManager.Instance.player.Coins -= CarManager.Instance.currentCar.price;
				UpdateCoin ();
			} else {
				if (PlayerManager.Instance.player.Tickets < CarManager.Instance.currentCar.price) {
					ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage ("NOT Enough Tickets");
					ViewPresenterMono<ShopViewPresenter, ShopView>.Instance.ShowPanel ();
					return;
				}
				PlayerManager.Instance.player.Tickets -= CarManager.Instance.currentCar.price;
				UpdateTickets ();
			}
			// Unlocking happens only after one of the two branches has subtracted the price.
			CarManager.Instance.currentCar.Locked = false;
			UpdateCurrLock ();
			ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage ("Unlock Success");
			SoundManager.Instance.PlayAudio ("CarUnlock");		
	}

	void ShowColorPanel()
	{
		// Painting is offered only for unlocked cars; a locked car gets a tip instead of the color
		// panel.
		if(CarManager.Instance.currentCar.Locked) {
			ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage ("Locked");
			return;
		}
		ViewComponent.OnBtnShowColor();
	}
	void Upgrade(int i)
	{
		// Maps the index to a stat: 0 speed, 1 brake, 2 fuel, 3 acceleration. Any other value does
		// nothing.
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
	/// <summary>
	/// UpBrake, UpFuel and UpAcc follow the same steps, each with its own level field and price
	/// table. Levels run from 0 to 4 and level 4 is refused, so the price lookup only indexes
	/// levels 0 to 3. The level rises by one only after GetCoins or GetTickets reports success.
	/// </summary>
	void UpSpeed()
	{
		if(CarManager.Instance.currentCar.Locked) {
			ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage ("Locked");
			return;
		}
		if(CarManager.Instance.currentCar.SpeedLevel == 4) {
			ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage ("Highest Level");
			return;
		}
			if (CarManager.Instance.currentCar.CoinsOrDia) {
				// The price is GameData.upMaxSpeed[car id][current level], so a car at level 2
				// pays the entry at index 2 to reach level 3.
				if (PlayerManager.Instance.GetCoins (GameData.upMaxSpeed [CarManager.Instance.currentCar.id] [CarManager.Instance.currentCar.SpeedLevel])) {
					CarManager.Instance.currentCar.SpeedLevel++;

					// The view is refreshed only on success; on failure the shop opens instead.
					ViewComponent.UpdateTextCarInfo (CarManager.Instance.currentCar);
					ViewComponent.UpdatePlayerCoin (PlayerManager.Instance.player.Coins);
					ViewPresenterMono<TipViewPresenter,TipView>.Instance.UpdateTipMessage ("Upgrade Success");				
						SoundManager.Instance.PlayAudio ("UpSucced");		
				} else {
					ViewPresenterMono<TipViewPresenter,TipView>.Instance.UpdateTipMessage ("NOT Enough Coins");
					ViewPresenterMono<ShopViewPresenter, ShopView>.Instance.ShowPanel ();

				}
			} else {
				// Uses the same price table as the coin branch, charged in tickets when CoinsOrDia
				// is false.
				if (PlayerManager.Instance.GetTickets (GameData.upMaxSpeed [CarManager.Instance.currentCar.id] [CarManager.Instance.currentCar.SpeedLevel])) {
					CarManager.Instance.currentCar.SpeedLevel++;

					ViewComponent.UpdateTextCarInfo (CarManager.Instance.currentCar);
					ViewComponent.UpdatePlayerTickets (PlayerManager.Instance.player.Tickets);
					ViewPresenterMono<TipViewPresenter,TipView>.Instance.UpdateTipMessage ("Upgrade Success");				
					SoundManager.Instance.PlayAudio ("UpSucced");		
				} else {
					ViewPresenterMono<TipViewPresenter,TipView>.Instance.UpdateTipMessage ("NOT Diamond");
					ViewPresenterMono<ShopViewPresenter, ShopView>.Instance.ShowPanel ();
				}
			}
	}
	void UpBrake()
	{
		if(CarManager.Instance.currentCar.Locked) {
			ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage ("Locked");
			return;
		}
		if(CarManager.Instance.currentCar.BrakeLevel == 4) {
			ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage ("Highest Level");
			return;
		}
			if (CarManager.Instance.currentCar.CoinsOrDia) {
				// The price of the next brake level comes from GameData.upBrake, indexed by car id
				// and current BrakeLevel.
				if (PlayerManager.Instance.GetCoins (GameData.upBrake [CarManager.Instance.currentCar.id] [CarManager.Instance.currentCar.BrakeLevel])) {
					CarManager.Instance.currentCar.BrakeLevel++;

					ViewComponent.UpdateTextCarInfo (CarManager.Instance.currentCar);
					ViewComponent.UpdatePlayerCoin (PlayerManager.Instance.player.Coins);
					ViewPresenterMono<TipViewPresenter,TipView>.Instance.UpdateTipMessage ("Upgrade Success");				
						SoundManager.Instance.PlayAudio ("UpSucced");		
				} else {
					ViewPresenterMono<TipViewPresenter,TipView>.Instance.UpdateTipMessage ("NOT Enough Coins");
					ViewPresenterMono<ShopViewPresenter, ShopView>.Instance.ShowPanel ();
				}
			} else {
				if (PlayerManager.Instance.GetTickets (GameData.upBrake [CarManager.Instance.currentCar.id] [CarManager.Instance.currentCar.BrakeLevel])) {
					CarManager.Instance.currentCar.BrakeLevel++;

					ViewComponent.UpdateTextCarInfo (CarManager.Instance.currentCar);
					ViewComponent.UpdatePlayerTickets (PlayerManager.Instance.player.Tickets);
					ViewPresenterMono<TipViewPresenter,TipView>.Instance.UpdateTipMessage ("Upgrade Success");				
					SoundManager.Instance.PlayAudio ("UpSucced");		
				} else {
					ViewPresenterMono<TipViewPresenter,TipView>.Instance.UpdateTipMessage ("NOT Enough Diamond");
					ViewPresenterMono<ShopViewPresenter, ShopView>.Instance.ShowPanel ();
				}
			}
	}
	void UpFuel()
	{
		if(CarManager.Instance.currentCar.Locked) {
			ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage ("Locked");
			return;
		}
		if(CarManager.Instance.currentCar.FuelLevel == 4) {
			ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage ("Highest Level");
			return;
		}
			if (CarManager.Instance.currentCar.CoinsOrDia) {
				// The price of the next fuel level comes from GameData.upFuel, indexed the same
				// way.
				if (PlayerManager.Instance.GetCoins (GameData.upFuel [CarManager.Instance.currentCar.id] [CarManager.Instance.currentCar.FuelLevel])) {
					CarManager.Instance.currentCar.FuelLevel++;

					ViewComponent.UpdateTextCarInfo (CarManager.Instance.currentCar);
					ViewComponent.UpdatePlayerCoin (PlayerManager.Instance.player.Coins);
					ViewPresenterMono<TipViewPresenter,TipView>.Instance.UpdateTipMessage ("Upgrade Success");		
						SoundManager.Instance.PlayAudio ("UpSucced");		
				} else {
					ViewPresenterMono<TipViewPresenter,TipView>.Instance.UpdateTipMessage ("NOT Enough Coins");
					ViewPresenterMono<ShopViewPresenter, ShopView>.Instance.ShowPanel ();
				}
			} else {
				if (PlayerManager.Instance.GetTickets (GameData.upFuel [CarManager.Instance.currentCar.id] [CarManager.Instance.currentCar.FuelLevel])) {
					CarManager.Instance.currentCar.FuelLevel++;

					ViewComponent.UpdateTextCarInfo (CarManager.Instance.currentCar);
					ViewComponent.UpdatePlayerTickets (PlayerManager.Instance.player.Tickets);
					ViewPresenterMono<TipViewPresenter,TipView>.Instance.UpdateTipMessage ("Upgrade Success");		
					SoundManager.Instance.PlayAudio ("UpSucced");		
				} else {
					ViewPresenterMono<TipViewPresenter,TipView>.Instance.UpdateTipMessage ("NOT Enough Diamond");
					ViewPresenterMono<ShopViewPresenter, ShopView>.Instance.ShowPanel ();
				}
			}
	}
	void UpAcc()
	{
		if(CarManager.Instance.currentCar.Locked) {
			ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage ("Locked");
			return;
		}
		if(CarManager.Instance.currentCar.AccLevel == 4) {
			ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage ("Highest Level");
			return;
		}
			if (CarManager.Instance.currentCar.CoinsOrDia) {
				// The price of the next acceleration level comes from GameData.upAcc, indexed the
				// same way.
				if (PlayerManager.Instance.GetCoins (GameData.upAcc [CarManager.Instance.currentCar.id] [CarManager.Instance.currentCar.AccLevel])) {
					CarManager.Instance.currentCar.AccLevel++;

					ViewComponent.UpdateTextCarInfo (CarManager.Instance.currentCar);
					ViewComponent.UpdatePlayerCoin (PlayerManager.Instance.player.Coins);
					ViewPresenterMono<TipViewPresenter,TipView>.Instance.UpdateTipMessage ("Upgrade Success");		
						SoundManager.Instance.PlayAudio ("UpSucced");		
				} else {
					ViewPresenterMono<TipViewPresenter,TipView>.Instance.UpdateTipMessage ("NOT Enough Coins");
					ViewPresenterMono<ShopViewPresenter, ShopView>.Instance.ShowPanel ();
				}
			} else {
				if (PlayerManager.Instance.GetTickets (GameData.upAcc [CarManager.Instance.currentCar.id] [CarManager.Instance.currentCar.AccLevel])) {
					CarManager.Instance.currentCar.AccLevel++;

					ViewComponent.UpdateTextCarInfo (CarManager.Instance.currentCar);
					ViewComponent.UpdatePlayerTickets (PlayerManager.Instance.player.Tickets);
					ViewPresenterMono<TipViewPresenter,TipView>.Instance.UpdateTipMessage ("Upgrade Success");						
					SoundManager.Instance.PlayAudio ("UpSucced");		
				} else {
					ViewPresenterMono<TipViewPresenter,TipView>.Instance.UpdateTipMessage ("NOT Enough Diamond");
					ViewPresenterMono<ShopViewPresenter, ShopView>.Instance.ShowPanel ();
				}
			}
	}

	public void ApplyColor()
	{
		// Paint costs a fixed 500 coins, whatever currency the car uses. On success the previewed
		// currentColor is saved under a key made of STR_COLOR and the car id, so each car keeps
		// its own entry.
		if(PlayerManager.Instance.GetCoins(500)) {
			PreviewLabs.PlayerPrefs.SetColor("STR_COLOR" + CarManager.Instance.currentCar.id, CarManager.Instance.currentColor);
			UpdateCoin();
			// Copying the color into currentCar.color makes later ShowCarColor calls paint this
			// color instead of the old one.
			CarManager.Instance.currentCar.color = CarManager.Instance.currentColor;
			ViewPresenterMono<TipViewPresenter,TipView>.Instance.UpdateTipMessage ("Success");			
			ViewComponent.UpdateInfo(CarManager.Instance.currentCar);
			SoundManager.Instance.PlayAudio ("Painting");		
		} else {
			ViewPresenterMono<TipViewPresenter,TipView>.Instance.UpdateTipMessage ("NOT Enough Coins");
			ViewPresenterMono<ShopViewPresenter, ShopView>.Instance.ShowPanel ();
		}
	}

	public void BonusStart()
	{
		// bonus.IsOK is evaluated first, so no ticket is spent when the draw can't start; the order
		// of these operands matters.
		if(ViewComponent.bonus.IsOK && PlayerManager.Instance.GetTickets(1)) {
			ViewComponent.bonus.StartBonusGame();
			// Refreshes the ticket counter after the one-ticket charge.
			UpdateTickets();
		}
	}

	public void UpdateSignTime()
	{
		// Stamps the current local time into six player fields, which CheckTime and ShowSign read
		// as the time of the last claim.
		var time = DateTime.Now;
		PlayerManager.Instance.player.Year = time.Year;
		PlayerManager.Instance.player.Month = time.Month;
		PlayerManager.Instance.player.Day = time.Day;
		PlayerManager.Instance.player.Hour = time.Hour;
		PlayerManager.Instance.player.Minute = time.Minute;
		PlayerManager.Instance.player.Second = time.Second;
	}

	public void GetSignAward(int day)
	{
		// The count rises and the time is stamped before the view is redrawn, so CheckTime
		// compares against the claim just made and, on the same day, returns false, showing the
		// reward as taken.
		PlayerManager.Instance.player.SignDay++;
		UpdateSignTime();
		ViewComponent.ShowSign(PlayerManager.Instance.player.SignDay, CheckTime(), DateTime.Now);

		// Rewards by index: 0 gives one ticket; 1 and 2 give one ticket plus 2000 and 5000 coins;
		// 3 to 6 give two tickets plus 7000, 10000, 12000 and 15000 coins. Any other value gives
		// nothing, though SignDay has already risen.
		switch(day){
		case 0:
			PlayerManager.Instance.AddTickets(1);
			break;
		case 1:
			PlayerManager.Instance.AddTickets(1);
			PlayerManager.Instance.AddCoins(2000);
			break;
		case 2:
			PlayerManager.Instance.AddTickets(1);
			PlayerManager.Instance.AddCoins(5000);
			break;
		case 3:
			PlayerManager.Instance.AddTickets(2);
			PlayerManager.Instance.AddCoins(7000);
			break;
		case 4:
			PlayerManager.Instance.AddTickets(2);
			PlayerManager.Instance.AddCoins(10000);
			break;
		case 5:
			PlayerManager.Instance.AddTickets(2);
			PlayerManager.Instance.AddCoins(12000);
			break;
		case 6:
			PlayerManager.Instance.AddTickets(2);
			PlayerManager.Instance.AddCoins(15000);
			break;
		}

		// The counters are redrawn once, after whichever reward was added.
		UpdateCoin();
		UpdateTickets();
	}

	public void ShowSign()
	{
		// Flags on GameMgr that the sign-in panel was opened.
		GameMgr.Instance.isShowSign = true;
		// Rebuilds the last claim time from the stored fields; the DateTime constructor throws
		// ArgumentOutOfRangeException if they do not form a valid date, such as month 0.
		var lastClaim = new DateTime(PlayerManager.Instance.player.Year,
			PlayerManager.Instance.player.Month,
			PlayerManager.Instance.player.Day,
			PlayerManager.Instance.player.Hour,
			PlayerManager.Instance.player.Minute,
			PlayerManager.Instance.player.Second);
		ViewComponent.ShowSign(PlayerManager.Instance.player.SignDay, CheckTime(),lastClaim);

		// Called only after ShowSign has received the count, the claim state and the last claim
		// time.
		ViewComponent.StartUpdateSignTime();
	}
	/// <summary>
	/// Returns true when the current local time is in a later year or month than the last claim, or
	/// on a later day of the month at a later time of day than the claim.
	/// </summary>
	public bool CheckTime()
	{
		var time = DateTime.Now;
		// Any later year counts as a new claim day.
		if(time.Year > PlayerManager.Instance.player.Year){
			return true;
		}
		// Reached only when the year is not later; a later month counts as a new day.
		if(time.Month > PlayerManager.Instance.player.Month){
			return true;
		}
		if(time.Day > PlayerManager.Instance.player.Day){
			// hoursLeft + hoursPassed counts the hours from the claim's hour to now: over 24 when
			// more than a day has passed, and 24 in the claim's hour on the next day, where the
			// minute and second comparison decides.
			int hoursLeft = 24 - PlayerManager.Instance.player.Hour;
			// Example: a claim at 20:30:00 on day 5. On day 6 at 21:00 the sum is 4 + 21 = 25, so
			// true. On day 6 at 20:45:00 it is 24 and 45 > 30, so true. On day 6 at 19:59 it is
			// 23, so false. Any time on day 7 gives at least 28.
			int hoursPassed = time.Hour + (time.Day - PlayerManager.Instance.player.Day - 1) * 24;
			if(hoursLeft + hoursPassed > 24){
				return true;
			}
			if(hoursLeft + hoursPassed == 24){
				if(time.Minute > PlayerManager.Instance.player.Minute){
					return true;
				}
				if(time.Minute == PlayerManager.Instance.player.Minute && time.Second > PlayerManager.Instance.player.Second){
					return true;
				}
			}
		}
		// A check on the same day, on an earlier day number, or on the next day before the claim's
		// time of day ends up here.
		return false;
	}
}
