/*
 * Runs a shop panel whose ten item buttons each send ViewEvent.Shop with their slot number, and
 * whose back button sends ViewEvent.Back. Awake caches the ticket, coin and star labels from
 * TextDict before attaching ShopViewPresenter. Showing the panel hides the CarPos object, and
 * hiding the panel reveals it again.
 */
using UnityEngine;
using UnityEngine.UI;


    public class ShopView : ViewMono
    {
        /// <summary>
        /// These fields are hidden from the Inspector but still public; Awake fills them, so they
        /// are null until it has run.
        /// </summary>
        [HideInInspector]
        public Text txtPlayerTickets;
        [HideInInspector]
        public Text txtPlayerCoins;
        [HideInInspector]
        public Text txtPlayerStars;
        public Transform CarPos;

        protected override void Awake()
        {
            base.Awake();
            txtPlayerTickets = TextDict["txtPlayerTickets"];
            txtPlayerCoins = TextDict["txtPlayerCoins"];
            txtPlayerStars = TextDict["txtPlayerStars"];
            gameObject.AddComponent<ShopViewPresenter>();
        }

        public override void ShowPanel()
        {
            base.ShowPanel();
            CarPos.gameObject.SetActive(false);
        }

        public override void HidePanel()
        {
            base.HidePanel();
            CarPos.gameObject.SetActive(true);
        }

        protected override bool HandButton(GameObject btn)
        {
            // base.HandButton is not consulted here, so clicks call OnSendMessage whether or not
            // it has been assigned.
            switch (btn.name)
            {
                case "btnBack":
                    OnSendMessage(ViewEvent.Back);
                    break;

                // The trailing digit of the button name is the slot index sent; for example,
                // btnShopItem3 sends 3. Names outside btnShopItem0 to btnShopItem9 match nothing
                // and are ignored.
                case "btnShopItem0":
                    OnSendMessage(ViewEvent.Shop, 0);
                    break;

                case "btnShopItem1":
                    OnSendMessage(ViewEvent.Shop, 1);
                    break;

                case "btnShopItem2":
                    OnSendMessage(ViewEvent.Shop, 2);
                    break;

                case "btnShopItem3":
                    OnSendMessage(ViewEvent.Shop, 3);
                    break;

                case "btnShopItem4":
                    OnSendMessage(ViewEvent.Shop, 4);
                    break;

                case "btnShopItem5":
                    OnSendMessage(ViewEvent.Shop, 5);
                    break;

                case "btnShopItem6":
                    OnSendMessage(ViewEvent.Shop, 6);
                    break;

                case "btnShopItem7":
                    OnSendMessage(ViewEvent.Shop, 7);
                    break;

                case "btnShopItem8":
                    OnSendMessage(ViewEvent.Shop, 8);
                    break;

                case "btnShopItem9":
                    OnSendMessage(ViewEvent.Shop, 9);
                    break;
            }
        return true;
        }

}
