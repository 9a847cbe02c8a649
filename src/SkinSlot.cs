using UnityEngine;
using UnityEngine.UI;

public class SkinSlot : MonoBehaviour{
   
  /// <summary>
  /// ShopManager sets this in Awake to the skin's index in items.
  /// </summary>
  public int id;                 // уникальный индентификационный номер - для связи цепочком ссылок в классах
  [SerializeField] private ShopManager shop;
  [SerializeField] private Image skinIcon;
  [SerializeField] private Text nameText;
  [SerializeField] private Text costText;
  [SerializeField] GameObject buyButton;             // скрываемая кнопка для покупки скина за деньги
  [SerializeField] GameObject selectButton;          // скрываемая кнопка для установки скина
  [SerializeField] GameObject buyWithRewardButton;   // скрываемая кнопка для покупки скина за пересмотр рекламы
  
  /// <summary>
  /// Replaces any shop reference set in the inspector.
  /// </summary>
  public void Initialize(ShopManager _shop, Sprite icon, string _name, int cost){
      shop = _shop;
      skinIcon.sprite = icon;
      nameText.text = _name;
      costText.text = cost.ToString();
  }
		
  public void BuyButton(bool On){
      buyButton.SetActive(On);
  }
		
  public void SelectButton(bool On){
      selectButton.SetActive(On);
  }
		
  public void RewardButton(bool On){
      buyWithRewardButton.SetActive(On);
  }
  // функция, вызываемая при покупке скина
  public void BuyItem(bool reward = false ){
      shop.BuyItem(id, reward);
      // событие флярри при завершением просмотре видео-ролика
      if (reward) FlurryEvents.Instance.StringEvent("Reward Free Skin Earned");
  }

  //вызываемое при покупке скина событие флярри при начале просмотре видео-ролика
  public void ButtonRewardClick(){
      // Logged on tap, before the ad result is known.
      FlurryEvents.Instance.StringEvent("Tap Reward Free Skin");
  }
  
  // функция выбора скина
  public void SelectItem(){
      shop.SelectItem(id);
  }
}
