using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The bonus prize draw: rolls through the prize table for two seconds, then pays the prize it
/// stops on in coins.
/// </summary>
public class Bonus : MonoBehaviour
{
    public Text txtBonus;
    private readonly int[] prizes = { 500, 1000, 2000, 3000, 5000, 10000 };
    private bool running;

    /// <summary>
    /// True while no draw is running.
    /// </summary>
    public bool IsOK
    {
        get { return !running; }
    }

    public void StartBonusGame()
    {
        running = true;
        StartCoroutine(Draw());
    }

    private IEnumerator Draw()
    {
        int prize = 0;
        for (int i = 0; i < 20; i++)
        {
            prize = prizes[Random.Range(0, prizes.Length)];
            txtBonus.text = prize.ToString();
            yield return new WaitForSeconds(0.1f);
        }
        PlayerManager.Instance.AddCoins(prize);
        CarsViewPresenter.Instance.UpdateCoin();
        TipViewPresenter.Instance.UpdateTipMessage("Get Coins " + prize);
        running = false;
    }
}
