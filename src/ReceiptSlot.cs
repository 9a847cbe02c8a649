using UnityEngine;
using UnityEngine.UI;

public class ReceiptSlot : MonoBehaviour{

  /// <summary>
  /// ShopManager sets this in Awake to the book's index in receipts.
  /// </summary>
  public int id;
  [SerializeField] private ShopManager shop;
  [SerializeField] private Image receiptIcon;
  [SerializeField] private Text nameText;
  [SerializeField] private Text costText;
  [SerializeField] private Text rewardText;
  [SerializeField] GameObject lockObj;               // замок заблокированной тетради
  [SerializeField] GameObject buyButton;             // кнопка покупки тетради за деньги
  [SerializeField] GameObject buyWithRewardButton;   // кнопка получения тетради за рекламу

  public void Initialize(ShopManager _shop, Sprite icon, string _name, int cost, int rewardForCook){
      shop = _shop;
      receiptIcon.sprite = icon;
      nameText.text = _name;
      costText.text = cost.ToString();
      rewardText.text = rewardForCook.ToString();
  }

  public void ShowCost(string text){
      costText.text = text;
  }

  // текст разблокировки занимает место цены
  public void ShowUnlockText(string text){
      costText.text = text;
  }

  public void LockObj(bool On){
      lockObj.SetActive(On);
  }

  public void BuyButton(bool On){
      buyButton.SetActive(On);
  }

  public void RewardButton(bool On){
      buyWithRewardButton.SetActive(On);
  }

  public void BuyReceipt(bool reward = false){
      shop.BuyReceipt(id, reward);
  }
}
