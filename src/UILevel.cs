using UnityEngine;
using System;
using UnityEngine.UI;

public class UILevel : MonoBehaviour {
	[SerializeField] Text txtLevel;
	[SerializeField] Text txtName;
	[SerializeField] Button btnBg;
	[SerializeField] Image imgLock;
	[SerializeField] Image[] imgStars;
	public Action<int> OnClickLevel;

	public int Star {
		set {
			foreach (var item in imgStars) {
				item.gameObject.SetActive(false);
			}
			// A value outside 1 to imgStars.Length leaves every star hidden; for example, 2 with
			// three stars shows the first two and hides the third.
			if (value > 0 && value <= imgStars.Length) {
				for (var i = 0; i < imgStars.Length; i++) {
					imgStars[i].gameObject.SetActive(value > i);						
				}
			}
		}
	}

	public bool Lock {
		set {
			imgLock.gameObject.SetActive(value);
		}
	}
	public string Name {
		set {
			txtName.text = value;
		}
	}

	public int Level {
		set {
			// Zero or negative values leave the previous level text unchanged.
			if (value > 0) {
				txtLevel.text = value.ToString();
			}
		}
	}

	public void UpdateInfo(Level lev) {
		this.Level = lev.Index;
		this.Name = lev.Name;
		this.Star = lev.Star;
		this.Lock = lev.Lock;

		// The earlier entry's listener goes, so one tap reports only this level.
		btnBg.onClick.RemoveAllListeners();
		// The handler captures lev, so a tap reports the index from the latest UpdateInfo call;
		// with no OnClickLevel subscriber the tap does nothing.
		btnBg.onClick.AddListener( () => { 
			if (OnClickLevel != null) {
				OnClickLevel(lev.Index);
			}
		});
	}
}
