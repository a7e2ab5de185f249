/// <summary>
/// Runs the shop panel. Opening it hides the map and car panels and shows the player's coins,
/// tickets and stars, and Back hides it and shows the car panel again. Every event plays a click
/// first. Shop events carry an index: 0 trades 5 tickets for 2500 coins, 4 trades 50 for 25000, and
/// every other index does nothing. BuyCoins adds coins and refreshes the counters only when
/// GetTickets reports success; otherwise a not-enough-tickets tip is shown.
/// </summary>
public class ShopViewPresenter : ViewPresenterMono<ShopViewPresenter, ShopView>
{
    public override void ShowPanel()
    {
        base.ShowPanel();

        MapViewPresenter.Instance.HidePanel();
        CarsViewPresenter.Instance.HidePanel();
        UpdateCoinsTickets();
        ViewComponent.txtPlayerStars.text = PlayerManager.Instance.Star.ToString();
    }

    public override void HidePanel()
    {
        base.HidePanel();
        CarsViewPresenter.Instance.ShowPanel();
    }

    protected override void Execute(ViewEvent ve, object o)
    {
        SoundManager.Instance.PlayAudio("click");
        switch (ve)
        {
            case ViewEvent.Shop:
                Shop((int) o);
                break;
            case ViewEvent.Back:
                HidePanel();
                break;
        }
    }

    public void UpdateCoinsTickets()
    {
        ViewComponent.txtPlayerCoins.text = PlayerManager.Instance.player.Coins.ToString();
        ViewComponent.txtPlayerTickets.text = PlayerManager.Instance.player.Tickets.ToString();
    }

    private void Shop(int i)
    {
        switch (i)
        {
            case 0:
                BuyCoins(5, 2500);
                break;
            case 1:
                break;
            case 2:
                break;
            case 3:
                break;
            case 4:
                BuyCoins(50, 25000);
                break;
            case 5:
                break;
            case 6:
                break;
            case 7:
                break;
            case 8:
                break;
            case 9:
                break;
        }
    }


    private void BuyCoins(int tickets, int coins)
    {
        if (PlayerManager.Instance.GetTickets(tickets))
        {
            PlayerManager.Instance.AddCoins(coins);
            UpdateCoinsTickets();
            TipViewPresenter.Instance.UpdateTipMessage("Get Coins " + coins);
        }
        else
            TipViewPresenter.Instance.UpdateTipMessage("NOT Enough Tickets");
    }
}
