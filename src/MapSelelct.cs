using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One entry of the track list: shows the track and raises Click with its id when tapped.
/// </summary>
public class MapSelelct : MonoBehaviour
{
    public Text txtSceneName;
    public Text txtModeName;
    public Text txtStar;
    public Text txtLockedStar;
    public Image imgLock;
    public Button btnSelect;
    public event Action<int> Click;
    private int id;

    private void Awake()
    {
        btnSelect.onClick.AddListener(() =>
        {
            if (Click != null)
            {
                Click(id);
            }
        });
    }

    public void Init(int id, string sceneName, string modeName, int star, int lockedStarNum, bool locked)
    {
        this.id = id;
        txtSceneName.text = sceneName;
        txtModeName.text = modeName;
        txtStar.text = star + "/3";
        txtLockedStar.text = lockedStarNum.ToString();
        txtLockedStar.gameObject.SetActive(locked);
        imgLock.gameObject.SetActive(locked);
    }
}
