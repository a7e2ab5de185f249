/*
 * Runs track selection in three steps: a level list with earned and possible stars per group, then
 * the maps of one group, then the details of one map and whether it can be played. Map data comes
 * from MapManager's four scene lists and is copied into SelectGameLevelArgs and MapArgs for
 * MapView. MapManager.currentMap is the shared selection: the map list keeps it when it belongs to
 * the shown group, and Load later reads its sceneId as the scene name.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class MapViewPresenter : ViewPresenterMono<MapViewPresenter,MapView>
{
	public override void ShowPanel ()
	{
		// Hides the car panel before this one opens, since the map screen is reached from it.
		ViewPresenterMono<CarsViewPresenter,CarsView>.Instance.HidePanel();
		base.ShowPanel ();
		UpdateCoinsTicketsStars ();
	}

	protected override void Execute(ViewEvent ve, object o)
	{
		switch(ve){
		case ViewEvent.SelectedLevel:
			ShowSelectGameMaps((int)o);
			SoundManager.Instance.PlayAudio ("TapList");
			break;

		case ViewEvent.SelectedMap:
			ShowSelectMap((int)o);
			SoundManager.Instance.PlayAudio ("TapList");
			break;

		case ViewEvent.LoadScene:
			ViewComponent.Load.SetActive(true);
			SoundManager.Instance.PlayAudio ("TapOK");		
			GameManager.LoadGame();
			// Invoke finds Load by its name and runs it after one second while the loading object
			// stays visible; renaming Load breaks this call.
			Invoke ("Load", 1);
			break;

        case ViewEvent.Back:
			// The payload picks the target: true returns to the car panel, false to the level
			// list.
			if((bool)o) {
                    HidePanel();
                ViewPresenterMono<CarsViewPresenter, CarsView>.Instance.ShowPanel();
				}else{
					ShowSelectGameLevel();
				}
			SoundManager.Instance.PlayAudio ("TapLightly");		
			break;

		case ViewEvent.OpenShop:
			ViewPresenterMono<ShopViewPresenter,ShopView>.Instance.ShowPanel();
			break;
		}
	}

	public void UpdateCoinsTicketsStars()
	{
		ViewComponent.txtPlayerCoins.text = PlayerManager.Instance.player.Coins.ToString();
		ViewComponent.txtPlayerTickets.text = PlayerManager.Instance.player.Tickets.ToString();
		ViewComponent.txtPlayerStars.text = PlayerManager.Instance.Star.ToString();
	}

	public void ShowSelectGameLevel()
	{
		ShowPanel ();
		SelectGameLevelArgs sgl = new SelectGameLevelArgs ();
		sgl.amateurCurrentStar = MapManager.Instance.Scene0Star;
		sgl.urbanCurrentStar = MapManager.Instance.Scene1Star;
		sgl.clubCurrentStar = MapManager.Instance.Scene2Star;
		sgl.professionCurrentStar = MapManager.Instance.Scene3Star;

		// Each map is worth up to three stars, so a group of 8 maps shows a total of 24.
		sgl.amateurAllStar = MapManager.Instance.Scene0.Count * 3;
		sgl.urbanAllStar = MapManager.Instance.Scene1.Count * 3;
		sgl.clubAllStar = MapManager.Instance.Scene2.Count * 3;
		sgl.professionAllStar = MapManager.Instance.Scene3.Count * 3;

		// mapListID names the group that holds currentMap; if no group holds it, including when it
		// is null, the field keeps whatever value SelectGameLevelArgs gives it.
		if(MapManager.Instance.Scene0.Contains(MapManager.Instance.currentMap)) {
			sgl.mapListID = 0;
		}else if(MapManager.Instance.Scene1.Contains(MapManager.Instance.currentMap)) {
			sgl.mapListID = 1;
		}else if(MapManager.Instance.Scene2.Contains(MapManager.Instance.currentMap)) {
			sgl.mapListID = 2;
		}else if(MapManager.Instance.Scene3.Contains(MapManager.Instance.currentMap)) {
			sgl.mapListID = 3;
		}

		ViewComponent.ShowSelectGameLevel(sgl);
	}

	public void ShowSelectGameMaps(int level)
	{
		List<MapArgs> args = new List<MapArgs>();
		List<Map> mapList = new List<Map>();
		// level must be 0 to 3; any other value leaves mapList empty, and the read of mapList[0]
		// below then throws.
		switch(level){
		case 0:
			mapList = MapManager.Instance.Scene0;
			break;
		case 1:
			mapList = MapManager.Instance.Scene1;
			break;
		case 2:
			mapList = MapManager.Instance.Scene2;
			break;
		case 3:
			mapList = MapManager.Instance.Scene3;
			break;
		}
        for (int i = 0; i < mapList.Count; i++) {
			MapArgs ma = new MapArgs();
			ma.id = mapList[i].Id;
			// index comes from MapManager.MapIndex and is a separate value from id.
			ma.index = MapManager.Instance.MapIndex(ma.id);
			ma.sceneId = mapList[i].sceneId;
			ma.gameMode = (int)mapList[i].gameMode;
			ma.limitCar = (int)mapList[i].limitCar;
			ma.locked = mapList[i].Locked;
			ma.star = mapList[i].StarNum;
			ma.bestMin = mapList[i].BestMinute;
			ma.bestSecond = mapList[i].BestSecond;
			ma.bestMillisecond = mapList[i].BestMillisecond;
			ma.lockedStarNum = mapList[i].StarLocked;
			args.Add(ma);
		}
		ViewComponent.ShowSelectGameMapList(args);

		// The selection is kept only when it belongs to the shown group; otherwise the group's
		// first map becomes current, so the detail panel always shows a map from this list.
		if(MapManager.Instance.currentMap == null) {
			MapManager.Instance.currentMap = mapList[0];
		}else{
			if(!mapList.Contains(MapManager.Instance.currentMap)) {
				MapManager.Instance.currentMap = mapList[0];
			}
		}

		ShowSelectMap(MapManager.Instance.currentMap.Id);
	}

	public void ShowSelectMap(int id)
	{
		// id is used directly as a position in MapManager.mapList, so it must be a valid index
		// there.
		MapManager.Instance.currentMap = MapManager.Instance.mapList[id];
		MapArgs ma = new MapArgs();
		ma.id = id;
		ma.index = MapManager.Instance.MapIndex(id);
		ma.sceneId = MapManager.Instance.currentMap.sceneId;
		ma.gameMode = (int)MapManager.Instance.currentMap.gameMode;
		ma.limitCar = (int)MapManager.Instance.currentMap.limitCar;
		ma.bestMillisecond = MapManager.Instance.currentMap.BestMillisecond;
		ma.bestSecond = MapManager.Instance.currentMap.BestSecond;
		ma.bestMin = MapManager.Instance.currentMap.BestMinute;
		ma.star = MapManager.Instance.currentMap.StarNum;
		// isPlay is true only when the map is unlocked and allows either any car or the current
		// car's level; an unlocked map limited to another level stays unplayable.
		if(MapManager.Instance.currentMap.limitCar == CarLevel.AnyCar ||
		   MapManager.Instance.currentMap.limitCar == CarManager.Instance.currentCar.carLevel){
			if(!MapManager.Instance.currentMap.Locked) {
				ma.isPlay = true;
			}else{
				ma.isPlay = false;
			}
		}else{
			ma.isPlay = false;
		}
				
		ViewComponent.ShowSelectMap(ma);
	}

	public void Load()
	{
		// The scene name is sceneId as text, so a sceneId of 3 loads the scene named "3".
		SceneManager.LoadScene(MapManager.Instance.currentMap.sceneId.ToString());
	}
}
